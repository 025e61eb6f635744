using System;
using System.Collections.Generic;

namespace Lorrerel.Engine.Generic
{
    /// <summary>
    /// A pool of reusable items: it makes size items up front (taken back at once), hands them out and takes them back.
    /// </summary>
    public class GenericPool<T> where T : class
    {
        private readonly Stack<T> _free = new Stack<T>();
        private readonly Func<T> _create;
        private readonly Action<T> _onGive;
        private readonly Action<T> _onTakeBack;

        /// <summary>
        /// size items are created up front and each goes through onTakeBack. A size of zero or less
        /// creates none.
        /// </summary>
        public GenericPool(Func<T> create, Action<T> onGive, Action<T> onTakeBack, int size)
        {
            _create = create;
            _onGive = onGive;
            _onTakeBack = onTakeBack;
            for (int i = 0; i < size; i++)
            {
                TakeBack(create());
            }
        }

        /// <summary>
        /// A free item; when none is left a new one if createIfEmpty, else null.
        /// </summary>
        public T Give(bool createIfEmpty)
        {
            // A stack, so the item taken back last is given out first. When the pool is empty and
            // createIfEmpty is false, the result is null and onGive is not called.
            T item = _free.Count > 0 ? _free.Pop() : createIfEmpty ? _create() : null;
            if (item != null)
            {
                _onGive(item);
            }
            return item;
        }

        /// <summary>
        /// Each item must be taken back once only. An item pushed twice would be given out twice.
        /// </summary>
        public void TakeBack(T item)
        {
            _onTakeBack(item);
            _free.Push(item);
        }
    }
}
