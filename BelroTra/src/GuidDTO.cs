/*
 * A data holder tagged with the alias Guid, whose single Id is a plain string.
 */
using BelroTra.Attributes;
using System;

namespace BelroTra {
    [Alias("Guid")]
    public class GuidDTO {
        public GuidDTO() {
        }

        public String Id {
            get;
            set;
        }
    }
}
