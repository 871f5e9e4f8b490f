/*
 * A data holder tagged with the alias Group, carrying only a group name string.
 */
using BelroTra.Attributes;
using System;

namespace BelroTra {
    [Alias("Group")]
    public class GroupDTO {
        public GroupDTO() {
        }

        public String Group {
            get;
            set;
        } 
    }
}
