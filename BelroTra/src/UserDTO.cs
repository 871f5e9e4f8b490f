/*
 * A data holder tagged with the alias User, carrying OS and Device as settable strings.
 */
using BelroTra.Attributes;

namespace BelroTra {
    [Alias("User")]
    public class UserDTO {
        public UserDTO() {
        }

        public string OS {
            get;
            set;
        }

        public string Device {
            get;
            set;
        }
    }
}
