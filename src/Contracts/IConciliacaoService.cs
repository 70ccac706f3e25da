/*
 * Service contract that reads Conciliacoes by date range with a nullable conciliados filter. Its
 * Concilar method takes a List of the same type.
 */
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;


namespace ObroLor.Backoffice.Business.Contracts {
    public interface IConciliacaoService {
        List<Entities.Conciliacoes> ObterPagamentosBigPag(DateTime dataIni, DateTime dataFin, bool? conciliados);
        void Concilar(List<Entities.Conciliacoes> pagamentos);
    }
}
