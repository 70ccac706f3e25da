/*
 * Debito, Credito and Pix carry the same numbers, 1 to 3, as in MeioPagamento, but Dinheiro and
 * Boleto are left out.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum TipoPagamento {
        [Description("Débito")]
        Debito = 1,
        [Description("Crédito")]
        Credito = 2,
        [Description("Pix")]
        Pix = 3
    }
}
