/*
 * Two values, Nao 0 and Sim 1; Description puts back the accent in Não.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum SimNao {
        [Description("Não")]
        Nao = 0,
        [Description("Sim")]
        Sim = 1
    }
}
