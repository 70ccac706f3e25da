/*
 * Exercises the device service against rows that Ambiente.Semear writes. The constructor reruns
 * that seed before every test, so each test starts from the same data no matter the order the
 * tests run in. The tests cover insert, update, delete and three reads: all devices, by id and by
 * serial. They check both the stored columns and the descriptions and joined user name that the
 * service fills in on read.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class DispositivoServiceTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so this service and the constructor's
        /// reseed are both fresh per test.
        /// </summary>
        readonly DispositivoService S = new DispositivoService(new DispositivoRepository(Ambiente.Conexao));

        public DispositivoServiceTests() => Ambiente.Semear();

        [Fact]
        public void Incluir_AutonomoComNomeDoUsuario()
        {
            // Setting UsuarioAutonomo_Id is what makes the read-back report Autonomo 1 and the
            // linked user's name. The seeded ATM-901, which has no such user, reads back as 0 and
            // null.
            var d = new Dispositivos { Descricao = "POS Banca", Serial = "POS-3", TipoDisp = 1, IntegradorTEF = 1, Situacao = 1, UsuarioAutonomo_Id = 901, LAT = -23.5m };
            S.Incluir(d);
            // Incluir writes the new Dispositivo_Id back into d, which is what lets this reread by
            // id find the row.
            d = S.Obter((int)d.Dispositivo_Id);
            Assert.Equal(("João Operador", 1, "Paynet", -23.5m), (d.UsuarioAutonomo_Nome, d.Autonomo, d.IntegradorTEFDesc, d.LAT));
        }

        [Fact]
        public void Alterar()
        {
            var d = S.Obter(902);
            d.Situacao = 0;
            d.UsuarioAutonomo_Id = 901;
            S.Alterar(d);
            d = S.Obter(902);
            Assert.Equal(("Inativo", "João Operador"), (d.SituacaoDesc, d.UsuarioAutonomo_Nome));
        }

        [Fact]
        public void Excluir()
        {
            S.Excluir(S.Obter(902));
            Assert.Null(S.Obter(902));
        }

        /// <summary>
        /// Assert.Equal compares sequences in order, so the service must return the two seeded
        /// devices with ATM Centro first.
        /// </summary>
        [Fact]
        public void Obter_ComDescricoes() => Assert.Equal(new[] { "ATM Centro:ATM", "POS Loja:POS" }, S.Obter().Select(d => d.Descricao + ":" + d.TipoDispDesc));

        [Fact]
        public void ObterPorId_NuloSeNaoExiste()
        {
            var d = S.Obter(901);
            Assert.Equal(("ATM-901", 0, null, "Ativo"), (d.Serial, d.Autonomo, d.UsuarioAutonomo_Nome, d.SituacaoDesc));
            // Id 1 is not seeded, so a missing id gives null rather than an exception.
            Assert.Null(S.Obter(1));
        }

        [Fact]
        public void ObterPorSerial_NuloSeNaoExiste()
        {
            Assert.Equal(("POS Loja", "POS"), (S.Obter("POS-902").Descricao, S.Obter("POS-902").TipoDispDesc));
            Assert.Null(S.Obter("ATM-9"));
        }
    }
}
