/*
 * Storage contract returning DashboardDispositivoDto rows through one parameterless read.
 */
using ObroLor.Backoffice.Business.Dtos;
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IDashboardRepository {
        IEnumerable<DashboardDispositivoDto> DadosDispositivos();
    }
}
