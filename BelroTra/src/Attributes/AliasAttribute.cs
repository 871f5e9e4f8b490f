/*
 * Defines a class-only attribute that holds one string alias and reads it back through Alias.
 */
using System;

namespace BelroTra.Attributes {
    [AttributeUsage(AttributeTargets.Class)]
    public class AliasAttribute : Attribute {
        private readonly string m_alias;

        /// <summary>
        /// Takes Type.Name, which is the short name without a namespace; a null t throws before the
        /// chained constructor runs.
        /// </summary>
        public AliasAttribute(Type t) : this(t.Name) 
        {
        }

        public AliasAttribute(string alias) {
            m_alias = alias;
        }

        public string Alias {
            get {
                return m_alias;
            }
        }
    }
}
