/*
 * Holds an ordered list of Pattern items, built empty or by splitting a string on single spaces.
 * Each piece gets its position as index and a false diff flag. ToString joins the values again.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Namr.Common
{
    public class PatternCollection : IEnumerable<Pattern>
    {
        private readonly IList<Pattern> _list;

        public PatternCollection()
        {
            _list = new List<Pattern>(0);
        }

        public PatternCollection(String pattern)
            : this()
        {
            var i = 0;
            // Split keeps empty pieces, so "a  b" gives three patterns "a", "", "b" with indexes
            // 0, 1, 2.
            foreach (var item in pattern.Split(' '))
            {
                _list.Add(new Pattern(i, item, false));
                i++;
            }
        }

        public IEnumerator<Pattern> GetEnumerator()
        {
            foreach (var item in _list)
            {
                yield return item;
            }
        }

        System.Collections.IEnumerator
            System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(Pattern pattern)
        {
            _list.Add(pattern);
        }

        public void Remove(Pattern pattern)
        {
            _list.Remove(pattern);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public Pattern this[int index]
        {
            get
            {
                var output = new Pattern();

                // CompareTo gives -1 only when index is below Count; with Count 3, index 3 or 5
                // returns a new blank Pattern.
                if (index.CompareTo(_list.Count).Equals(-1))
                    output = _list[index];

                return output;
            }
        }

        public string ToString()
        {
            var sb = new StringBuilder();
            foreach (var item in _list)
            {
                // Each value is followed by a space, so the result always ends with one.
                sb.AppendFormat("{0} ", item.Value);
            }

            return sb.ToString();
        }
    }
}
