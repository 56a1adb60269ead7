// 代替 Unity 引擎的 Random（没有引擎，按游戏代码的调用写成）。
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rand = new System.Random();

        /// <summary>
        /// 整数：不含 max
        /// </summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return rand.Next(min, max);
        }

        /// <summary>
        /// 小数：含 min 和 max
        /// </summary>
        public static float Range(float min, float max)
        {
            // 0..1 两端都取得到
            double t = rand.Next(0, 0x1000001) / (double)0x1000000;
            return (float)(min + t * (max - min));
        }
    }
}
