/*
 * Holds an integer identifier plus a pair of strings, Code and Value.
 */
using System;

namespace _dorviZo.Class
{
    public class Version
    {
        public virtual int Id { get; set; }
        public virtual string Code { get; set; }
        public virtual string Value { get; set; }
    }
}
