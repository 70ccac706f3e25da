/*
 * Two DispositivoTipo values, Atm 0 and Pos 1, with uppercase Description labels.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum DispositivoTipo {
        [Description("ATM")]
        Atm = 0,
        [Description("POS")]
        Pos = 1
    }
}
