/*
 * Exercises AgenteUsuarioService on the seeded data, where the only user, 901 (João Operador),
 * belongs to agent 901 (Loja Centro). Each lookup by id, CPF/CNPJ, phone or e-mail returns that
 * user for the seeded value and null for a value no user has.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class AgenteUsuarioServiceTests
    {
        readonly AgenteUsuarioService S = new AgenteUsuarioService(new AgenteUsuarioRepository(Ambiente.Conexao));

        public AgenteUsuarioServiceTests() => Ambiente.Semear();

        [Fact]
        public void Incluir_ComNomeFantasiaDoAgente()
        {
            // Agent 902 is Banca da Maria, so the joined Agente name must follow the Agente_Id
            // given.
            var u = new AgenteUsuarios { Nome = "Ana", Ativo = 1, Agente_Id = 902 };
            S.Incluir(u);
            Assert.Equal("Banca da Maria", S.Obter((int)u.Usuario_Id).Agente);
        }

        [Fact]
        public void Alterar()
        {
            var u = S.Obter(901);
            u.Ativo = 0;
            S.Alterar(u);
            Assert.Equal(0, S.Obter(901).Ativo);
        }

        [Fact]
        public void Excluir()
        {
            S.Excluir(S.Obter(901));
            // User 901 is the only seeded user, so ObterAll is empty after its deletion.
            Assert.Empty(S.ObterAll());
        }

        [Fact]
        public void ObterAll() => Assert.Equal("Loja Centro", S.ObterAll().Single().Agente);

        [Fact]
        public void ObterByAgente()
        {
            Assert.Equal(901m, S.ObterByAgente(901).Single().Usuario_Id);
            // Agent 902 has no users, so the result is an empty sequence rather than null.
            Assert.Empty(S.ObterByAgente(902));
        }

        [Fact]
        public void Obter_NuloSeNaoExiste()
        {
            Assert.Equal("João Operador", S.Obter(901).Nome);
            Assert.Null(S.Obter(1));
        }

        [Fact]
        public void ObterByCpfCnpj()
        {
            Assert.Equal(901m, S.ObterByCpfCnpj("55566677788").Usuario_Id);
            // 11122233344 is the CPF of person 901, not of any agent user, so this lookup must
            // return null.
            Assert.Null(S.ObterByCpfCnpj("11122233344"));
        }

        [Fact]
        public void ObterByCelular()
        {
            Assert.Equal(901m, S.ObterByCelular("11999990000").Usuario_Id);
            Assert.Null(S.ObterByCelular("1"));
        }

        [Fact]
        public void ObterByEmail()
        {
            Assert.Equal(901m, S.ObterByEmail("joao@loja.com").Usuario_Id);
            Assert.Null(S.ObterByEmail("x@loja.com"));
        }
    }
}
