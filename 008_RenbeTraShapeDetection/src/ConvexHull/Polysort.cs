/*
 * Sorts int or Point arrays in place with a recursive quicksort that takes the middle element as
 * pivot, and Point order comes from Point.Less. Each public Quicksort overload covers the whole
 * array, and an empty one does nothing because r starts at -1.
 */
namespace RenbeTra.ShapeDetection.ConvexHull
{
    class Polysort
    {

        private static void swap(int[] arr, int s, int t)
        {
            int tmp = arr[s];
            arr[s] = arr[t];
            arr[t] = tmp;
        }

        private static void swap(Point[] arr, int s, int t)
        {
            Point tmp = arr[s];
            arr[s] = arr[t];
            arr[t] = tmp;
        }

        private static void qsort(int[] arr, int l, int r)
        {
            if (l < r)
            {
                int lTemp = l;
                int rTemp = r;

                // Example: [3,1,2] pivots on 1, and one swap gives [1,3,2] with lTemp 1 and rTemp
                // 0. The right part [3,2] then pivots on 3 and swaps into [1,2,3].
                int pivot = arr[(lTemp + rTemp) / 2];
                do
                {
                    while (arr[lTemp] < pivot)
                        lTemp++;
                    while (pivot < arr[rTemp])
                        rTemp--;

                    // Elements equal to the pivot are swapped too. This way each inner scan stops
                    // at an element no smaller, or no larger, than the pivot before it can leave
                    // the range.
                    if (lTemp <= rTemp)
                    {
                        swap(arr, lTemp, rTemp);
                        lTemp++;
                        rTemp--;
                    }
                } while (lTemp <= rTemp);

                qsort(arr, l, rTemp);
                qsort(arr, lTemp, r);
            }
        }

        private static void qsort(Point[] arr, int l, int r)
        {
            if (l < r)
            {
                int lTemp = l;
                int rTemp = r;

                Point pivot = arr[(lTemp + rTemp) / 2];
                do
                {
                    while (arr[lTemp].Less(pivot))
                        lTemp++;
                    while (pivot.Less(arr[rTemp]))
                        rTemp--;

                    if (lTemp <= rTemp)
                    {
                        swap(arr, lTemp, rTemp);
                        lTemp++;
                        rTemp--;
                    }
                } while (lTemp <= rTemp);

                qsort(arr, l, rTemp);
                qsort(arr, lTemp, r);
            }
        }

        public static void Quicksort(int[] arr)
        {
            qsort(arr, 0, arr.Length - 1);
        }


        public static void Quicksort(Point[] arr)
        {
            qsort(arr, 0, arr.Length - 1);
        }
    }

}
