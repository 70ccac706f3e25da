/*
 * Two values numbered from 1, each described as a kind of Recarga.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum TransacaoTipo {
        [Description("Recarga Transporte")]
        Transporte = 1,
        [Description("Recarga Celular")]
        Celular = 2
    }
}
