/*
 * Service contract over Movimentos. Unlike IMovimentoRepository it has no ObterSaldoInicial, and
 * it adds ObterContaCorrente, which returns AgenteContaCorrente rows for the same date range and
 * agent id.
 */
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IMovimentoService {
        void Incluir(Movimentos movimento);
        IEnumerable<Movimentos> Obter(DateTime dataIni, DateTime dataFin, decimal idAgente);
        IEnumerable<AgenteContaCorrente> ObterContaCorrente(DateTime dataIni, DateTime dataFin, decimal idAgente);
    }
}
