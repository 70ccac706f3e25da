/*
 * Service contract with the same two AdiqTransacao members as IAdiqTransacaoRepository: Incluir
 * adds a record, and Obter lists records by date range and conciliado.
 */
using ObroLor.Backoffice.Business.Entities;

using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAdiqTransacaoService {
        void Incluir(AdiqTransacao adiqTransacao);
        IEnumerable<AdiqTransacao> Obter(DateTime dataIni, DateTime dataFin, int conciliado);
    }
}
