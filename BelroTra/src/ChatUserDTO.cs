/*
 * A plain data holder tagged with the alias ChatUser, carrying a group, a username and a nickname
 * as settable strings.
 */
using BelroTra.Attributes;
using System;

namespace BelroTra {
    [Alias("ChatUser")]
    public class ChatUserDTO {
        public ChatUserDTO() {
        }

        public String Group {
            get;
            set;
        }

        public String Username {
            get;
            set;
        }

        public String Nickname {
            get;
            set;
        }
    }
}
