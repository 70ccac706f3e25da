/*
 * Five values numbered 0 to 4; Description adds accents where the names have none, so Debito shows
 * as Débito.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum MeioPagamento {
        [Description("Dinheiro")]
        Dinheiro = 0,
        [Description("Débito")]
        Debito = 1,
        [Description("Crédito")]
        Credito = 2,
        [Description("Pix")]
        Pix = 3,
        [Description("Boleto")]
        Boleto = 4
    }
}
