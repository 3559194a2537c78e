/*
 * Holds two values of any types in public, serializable fields; setSecond returns the pair itself,
 * so the change can be chained into further calls.
 */
using System;

namespace RenraVo.SimpleUi.Util
{
    /// Two values kept together (e.g. a screen and its UI GameObject).
    [Serializable]
    public class Pair<A, B>
    {
        public A first;
        public B second;

        public Pair() { }

        public Pair(A first, B second)
        {
            this.first = first;
            this.second = second;
        }

        public Pair<A, B> setSecond(B value)
        {
            second = value;
            return this;
        }

        public override string ToString()
        {
            // String concatenation turns a null field into empty text, so a pair of 3 and null
            // prints as "(3, )".
            return "(" + first + ", " + second + ")";
        }
    }
}
