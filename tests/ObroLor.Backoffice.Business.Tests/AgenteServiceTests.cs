/*
 * Exercises the services for agent types, agents and agent configurations against the rows written
 * by Ambiente.Semear. The assertions check that reads bring in names from related tables (type,
 * person, agent), that deletes and updates take effect, and that lookups of ids with no row return
 * null. Seeded ids start at 901, so id 1 is used as an id with no row.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class AgenteTipoServiceTests
    {
        readonly AgenteTipoService S = new AgenteTipoService(new AgenteTipoRepository(Ambiente.Conexao));

        /// <summary>
        /// xUnit creates a new instance for each Fact, so this reseed runs before every test and
        /// earlier changes never carry over.
        /// </summary>
        public AgenteTipoServiceTests() => Ambiente.Semear();

        [Fact]
        public void Incluir_GeraIdPelaSequencia()
        {
            var t = new AgenteTipos { Nome = "Franquia", Situacao = 1 };
            // Incluir fills AgenteTipo_Id on the passed object, and the read back relies on that
            // id.
            S.Incluir(t);
            Assert.Equal("Franquia", S.Obter((int)t.AgenteTipo_Id).Nome);
        }

        [Fact]
        public void Alterar()
        {
            var t = S.Obter(901);
            t.Nome = "Parceiro";
            S.Alterar(t);
            Assert.Equal("Parceiro", S.Obter(901).Nome);
        }

        [Fact]
        public void Excluir_RecusaTipoComAgentes()
        {
            // Type 901 is used by seeded agents 901 and 902, so its deletion throws. The new type
            // X has no agents and is removed.
            Assert.Throws<Exception>(() => S.Excluir(S.Obter(901)));
            var t = new AgenteTipos { Nome = "X" };
            S.Incluir(t);
            S.Excluir(t);
            Assert.Null(S.Obter((int)t.AgenteTipo_Id));
        }

        [Fact]
        public void Obter_Lista() => Assert.Equal("Revendedor", S.Obter().Single().Nome);

        [Fact]
        public void ObterPorId_NuloSeNaoExiste()
        {
            Assert.Equal(1, S.Obter(901).Situacao);
            Assert.Null(S.Obter(1));
        }
    }

    public class AgenteServiceTests
    {
        readonly AgenteService S = new AgenteService(new AgenteRepository(Ambiente.Conexao));

        public AgenteServiceTests() => Ambiente.Semear();

        [Fact]
        public void Incluir_ComNomesDoTipoEDaPessoa()
        {
            // In the seed, person 901 is Maria Silva and type 901 is Revendedor. Obter resolves
            // both names from these ids.
            var a = new Agentes { AgenteTipo_Id = 901, IdPessoa = 901, NomeFantasia = "Maria 2", Situacao = 1 };
            S.Incluir(a);
            a = S.Obter((int)a.Agente_Id);
            Assert.Equal(("Maria 2", "Revendedor", "Maria Silva"), (a.NomeFantasia, a.AgenteTipo, a.Pessoa));
        }

        [Fact]
        public void Alterar()
        {
            var a = S.Obter(902);
            // Agent 902 starts linked to person 901. Moving it to person 902 must change the
            // joined Pessoa to Loja Centro Ltda.
            a.IdPessoa = 902;
            a.Email = "m@b.com";
            S.Alterar(a);
            a = S.Obter(902);
            Assert.Equal(("Loja Centro Ltda", "m@b.com"), (a.Pessoa, a.Email));
        }

        [Fact]
        public void Excluir()
        {
            S.Excluir(S.Obter(902));
            Assert.Null(S.Obter(902));
        }

        [Fact]
        public void Obter_Lista() => Assert.Equal(new[] { "Banca da Maria:Maria Silva", "Loja Centro:Loja Centro Ltda" }, S.Obter().Select(a => a.NomeFantasia + ":" + a.Pessoa));

        [Fact]
        public void ObterPorId_NuloSeNaoExiste()
        {
            Assert.Equal("Revendedor", S.Obter(901).AgenteTipo);
            Assert.Null(S.Obter(1));
        }
    }

    public class AgenteConfigServiceTests
    {
        readonly AgenteConfigService S = new AgenteConfigService(new AgenteConfigRepository(Ambiente.Conexao));

        public AgenteConfigServiceTests()
        {
            Ambiente.Semear();
            // Only agent 901 gets a configuration, with a commission of 2.5. Agent 902 has none.
            Ambiente.Executar("INSERT INTO agentesconfigs (agente_id, perccomissao) VALUES (901, 2.5)");
        }

        [Fact]
        public void Incluir_ComDadosDoAgente()
        {
            // Agent 902 belongs to person 901, Maria Silva, with CPF 11122233344. The read back
            // must bring in these values together with the agent's type and trade name.
            S.Incluir(new AgentesConfigs { Agente_Id = 902, BolVenctoDia = 10, CreditoValLimite = 500 });
            var c = S.Obter(902);
            Assert.Equal((10, 500m, "Revendedor", "Maria Silva", "Banca da Maria", "11122233344", 901m), (c.BolVenctoDia, c.CreditoValLimite, c.AgenteTipo, c.Pessoa, c.NomeFantasia, c.CPFCNPJ, c.IdPessoa));
        }

        [Fact]
        public void Alterar()
        {
            var c = S.Obter(901);
            c.BolValMax = 900;
            S.Alterar(c);
            // The seeded 2.5 commission must survive an update that only changes BolValMax.
            Assert.Equal((2.5m, 900m), (S.Obter(901).PercComissao, S.Obter(901).BolValMax));
        }

        [Fact]
        public void Excluir()
        {
            // Deletion is keyed by Agente_Id alone, so the other fields are left unset.
            S.Excluir(new AgentesConfigs { Agente_Id = 901 });
            Assert.Null(S.Obter(901));
        }

        [Fact]
        public void Obter_UmaLinhaPorAgenteConfigurado() => Assert.Equal("Loja Centro", S.Obter().Single().NomeFantasia);

        [Fact]
        public void ObterPorAgente_NuloSemConfiguracao()
        {
            Assert.Equal("Loja Centro Ltda", S.Obter(901).Pessoa);
            Assert.Null(S.Obter(902));
        }
    }
}
