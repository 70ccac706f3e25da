/*
 * Card brands numbered from 1, so 0 is not a defined member; each Description gives an uppercase
 * label.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum Bandeira {
        [Description("AMEX")]
        Amex = 1,
        [Description("VISA")]
        Visa = 2,
        [Description("MASTERCARD")]
        Mastercard = 3,
        [Description("ELO")]
        Elo = 4
    }
}
