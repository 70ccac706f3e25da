/*
 * Storage contract for Movimentos. It inserts one, lists them for an agent id over a date range,
 * and through ObterSaldoInicial returns a decimal for a date and agent id.
 */
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IMovimentoRepository {
        void Incluir(Movimentos movimento);
        IEnumerable<Movimentos> Obter(DateTime dataIni, DateTime dataFin, decimal idAgente);
        decimal ObterSaldoInicial(DateTime data, decimal idAgente);
    }
}
