/*
 * A data holder tagged with the alias Nick, pairing an Id string with a Nickname string.
 */
using BelroTra.Attributes;
using System;

namespace BelroTra {
    [Alias("Nick")]
    public class NickResDTO {
        public NickResDTO() {
        }

        public String Id {
            get;
            set;
        }

        public String Nickname {
            get;
            set;
        }
    }

}
