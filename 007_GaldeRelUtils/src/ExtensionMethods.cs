/*
 * Small extension helpers: turning a key code into a character, converting integer and double
 * lists into new lists of the other type, and wrapping a BlockingCollection in a Partitioner. The
 * partitioner hands out enumerators that each take items out of the shared collection. Parallel
 * consumers therefore split the items among themselves, and they block while the collection is
 * empty until adding is marked complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Collections.Concurrent;

namespace GaldeRel.Utils
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Very useful method that converts a Keys to a char
        /// </summary>
        /// <param name="KeyCode"></param>
        /// <returns></returns>
        public static Char ToKeyChar(this System.Windows.Forms.Keys KeyCode)
        {
            return GaldeRel.Utils.StringHelper.GetAsciiCharacter(KeyCode);
        }

        /// <summary>
        /// Returns a new list and leaves the input unchanged.
        /// </summary>
        public static IList<double> ToDouble(this IList<int> collection)
        {
            var NewList = new List<double>();

            foreach(int Value in collection)
            {
                NewList.Add(Convert.ToDouble(Value));
            }

            return NewList;
        }

        public static IList<int> ToInt(this IList<double> collection)
        {
            var NewList = new List<int>();

            foreach (double Value in collection)
            {
                double ConvertedDouble = (double)Value;
                // Convert.ToInt32 rounds to the nearest integer, sending halves to the even
                // neighbour: 2.5 gives 2, 3.5 gives 4 and 2.6 gives 3. Values outside the int
                // range throw OverflowException.
                NewList.Add(Convert.ToInt32(ConvertedDouble));
            }

            return NewList;
        }

        /// <summary>
        /// This method will return a Partitioner that will consume a BlockingCollection
        /// This is Associated with the Parallel library and uses Tasks
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static Partitioner<T> GetConsumingPartitioner<T>(this BlockingCollection<T> collection)
        {
            return new BlockingCollectionPartitioner<T>(collection);
        }

        /// <summary>
        /// Every enumerator it returns draws from the same consuming enumerable, so each item goes
        /// to exactly one partition and is removed from the collection when taken.
        /// </summary>
        private class BlockingCollectionPartitioner<T> : Partitioner<T>, IDisposable
        {
            private BlockingCollection<T> _collection;

            internal BlockingCollectionPartitioner(BlockingCollection<T> collection)
            {
                if (collection == null)
                    throw new ArgumentNullException("collection");

                _collection = collection;
            }
            public override bool SupportsDynamicPartitions
            {
                get { return true; }
            }
            public override IList<IEnumerator<T>> GetPartitions(int partitionCount)
            {
                // Zero or negative counts are rejected; a count of 4 yields four enumerators that
                // all draw from the same collection.
                if (partitionCount < 1)
                    throw new ArgumentOutOfRangeException("partitionCount");

                var dynamicPartitioner = GetDynamicPartitions();

                return Enumerable.Range(0, partitionCount).Select(_ => dynamicPartitioner.GetEnumerator()).ToArray();
            }
            public override IEnumerable<T> GetDynamicPartitions()
            {
                // Enumeration blocks while the collection is empty and ends only after
                // CompleteAdding has been called and the remaining items have been taken.
                return _collection.GetConsumingEnumerable();
            }
            /// <summary>
            /// Disposing the partitioner also disposes the wrapped collection, so the caller can no
            /// longer use that collection afterwards.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            protected virtual void Dispose(bool disposing)
            {
                // The collection is disposed only on the Dispose() path; the finalizer passes
                // false and leaves it alone. Setting the field to null makes a second Dispose do
                // nothing.
                if (disposing && _collection != null)
                {
                    _collection.Dispose();
                    _collection = null;
                }
            }
            ~BlockingCollectionPartitioner()
            {
                Dispose(false);
            }
        }
    }
}
