namespace Namr.Common
{
    /// <summary>
    /// One part of a file name pattern, with its position and a flag that marks it as different.
    /// </summary>
    public class Pattern
    {
        private int _index;
        private string _value;
        private bool _isDiff;

        public Pattern(int index, string value, bool isDiff)
        {
            _index = index;
            _value = value;
            _isDiff = isDiff;
        }

        /// <summary>
        /// Leaves Value null, Index 0 and IsDiff false; the collection indexer returns this for
        /// positions out of range.
        /// </summary>
        public Pattern()
        {
        }

        /// <summary>
        /// Il metodo restituisce il flag di differenza del pattern.
        /// </summary>
        public bool IsDiff
        {
            get
            {
                return _isDiff;
            }
            set
            {
                _isDiff = value;
            }
        }

        /// <summary>
        /// Il metodo restituisce il valore del pattern.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Il metodo restituisce la posizione del pattern.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Il metodo restituisce il valore del pattern.
        /// </summary>
        /// <returns>Il valore di pattern.</returns>
        public string ToString()
        {
            return _value;
        }
    }
}
