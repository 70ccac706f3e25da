/*
 * Two states, Aberto 0 and Fechado 1, with Description matching each name.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum CaixaSituacao {
        [Description("Aberto")]
        Aberto = 0,
        [Description("Fechado")]
        Fechado = 1
    }
}
