/*
 * Checks that DashboardService.DadosDispositivos lists devices by their most recent transaction
 * and derives paper-roll alerts and an operating state for each one.
 */
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class DashboardServiceTests
    {
        [Fact]
        public void DadosDispositivos_OrdemDaUltimaTransacaoEAlertasDeBobina()
        {
            Ambiente.Semear();
            // Device 903 has a roll size of 0 and gets no alert. 904 at 799 of 1000 stays under
            // its 80% threshold. 901 at 800 reaches that threshold, and 902 at 1000 has used its
            // whole roll.
            Ambiente.Executar(@"
                INSERT INTO dispositivos (dispositivo_id, descricao, serial, tamanhobobina, percentualalertabobina, contadorbobina) VALUES
                    (903, 'Sem bobina', 'S-903', 0, 50, 0), (904, 'Controla', 'S-904', 1000, 80, 799);
                UPDATE dispositivos SET tamanhobobina = 1000, percentualalertabobina = 80, contadorbobina = 800 WHERE dispositivo_id = 901;
                UPDATE dispositivos SET tamanhobobina = 1000, contadorbobina = 1000 WHERE dispositivo_id = 902;
                INSERT INTO transacoes (transacao_id, data, canal, dispositivo_id, meiopagamento, tipo) VALUES
                    (1, @agora - interval '3 hours', 1, 901, 0, 1), (2, @agora - interval '1 day', 1, 902, 0, 1), (3, @agora - interval '2 days', 1, 901, 0, 1),
                    (4, @agora - interval '5 minutes', 1, 904, 0, 1)", new { agora = DateTime.Now });

            var dados = new DashboardService(new DashboardRepository(Ambiente.Conexao)).DadosDispositivos().ToList();

            // Order follows the latest transaction: 904 five minutes ago, 901 three hours ago, 902
            // a day ago and 903 never. These give OPERANTE, OCIOSO and INOPERANTE, and 903, with
            // no transactions, is also INOPERANTE.
            Assert.Equal(new[] { "904 0 0 OPERANTE", "901 1 0 OCIOSO", "902 0 1 INOPERANTE", "903 0 0 INOPERANTE" },
                dados.Select(d => $"{d.DispositivoId} {d.AlertaBobinaAcabando} {d.AlertaBobinaAcabou} {d.Operacao}"));
            // dados[1] is device 901 with counter 800. Device 902 has tipodisp 1, shown as POS.
            Assert.Equal((800, "POS", "POS-902"), (dados[1].ContagemBobina, dados[2].TipoDispDesc, dados[2].Serial));
        }
    }
}
