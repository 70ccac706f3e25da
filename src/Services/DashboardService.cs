/*
 * Returns the dashboard device rows from the repository, ordered by DataHoraUltimaTransacao with
 * the newest first.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Dtos;
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using System.Linq;

namespace ObroLor.Backoffice.Business.Services
{
    public class DashboardService : IDashboardService
    {
        private readonly IDashboardRepository _dashBoardRepository;

        public DashboardService(IDashboardRepository dashBoardRepository)
        {
            _dashBoardRepository = dashBoardRepository;
        }

        public IEnumerable<DashboardDispositivoDto> DadosDispositivos()
        {
            // OrderByDescending is deferred: the repository call runs here, but the sort happens
            // when the caller enumerates the result, and it runs again on each enumeration.
            return _dashBoardRepository.DadosDispositivos().OrderByDescending(d => d.DataHoraUltimaTransacao); 
        }
    }
}
