using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Comm.ThreadUtil
{
    public static class ThreadUtil
    {
        /// <summary>
        /// Splits input into count consecutive chunks of ceil(n / count) items, e.g. 10 items over
        /// 4 workers gives 3, 3, 3, 1, and 2 items give 1, 1, 0, 0. Later slots can be empty lists
        /// but never null.
        /// </summary>
        public static List<T>[] JobBalancer<T>(int count, List<T> input) where T : class
        {
            List<T>[] result = new List<T>[count];

            // 모든 Thread 가 골고루 일을 할 수 있도록 각 Task 에 분배할건수 계산( 올림 )
            int itemCount = System.Math.Max(1, (int)System.Math.Ceiling((float)input.Count / count));

            for (int i = 0; i < count; ++ i)
            {
                // 할당된 갯수만큼 Task 생성
                result[i] = new List<T>();
                // 할당할 갯수 계산
                int rangeCount = System.Math.Min(input.Count - i * itemCount, itemCount);
                if (rangeCount > 0)
                {
                    // GetRange copies the list, but the item objects are shared with input.
                    result[i] = input.GetRange(i * itemCount, rangeCount);
                }
            }

            return result;
        }
    }
}
