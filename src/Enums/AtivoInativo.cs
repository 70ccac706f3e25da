/*
 * Two-state status, Inativo 0 and Ativo 1, with Description matching each name.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum AtivoInativo {
        [Description("Inativo")]
        Inativo = 0,
        [Description("Ativo")]
        Ativo = 1
    }
}
