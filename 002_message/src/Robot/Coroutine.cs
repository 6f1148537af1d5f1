/*
 * Wraps an iterator so a driver can step it and tell when it has yielded another iterator, which
 * can then be wrapped and stepped as a nested coroutine.
 */
namespace Robot
{
    using System.Collections;

    internal class Coroutine
    {
        public Coroutine(IEnumerator e)
        {
            Enumerator = e;
        }

        private IEnumerator Enumerator { get; set; }

        /// <summary>
        /// True only after a MoveNext whose yielded value is itself an IEnumerator; yielding null
        /// counts as not nested.
        /// </summary>
        public bool IsSub()
        {
            return Enumerator != null && Enumerator.Current != null && Enumerator.Current is IEnumerator;
        }

        public Coroutine GetSub()
        {            
            if (Enumerator == null || !IsSub())
            {
                return null;
            }
            return new Coroutine(Enumerator.Current as IEnumerator);
        }

        public bool MoveNext()
        {
            return Enumerator.MoveNext();
        }
    }

}
