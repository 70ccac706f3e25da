/*
 * Storage contract for AdiqTransacao records: insert one, or list them by a date range and an
 * integer conciliado filter.
 */
using ObroLor.Backoffice.Business.Entities;

using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAdiqTransacaoRepository {
        void Incluir(AdiqTransacao adiqTransacao);
        IEnumerable<AdiqTransacao> Obter(DateTime dataIni, DateTime dataFin, int conciliado);
    }
}
