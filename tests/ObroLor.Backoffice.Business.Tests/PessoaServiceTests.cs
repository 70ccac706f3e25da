/*
 * Checks the person service on seeded data: listing every person with the description of its
 * nature, filtering by PessoaNatureza, and lookup by id, which gives null for an unknown id.
 */
using ObroLor.Backoffice.Business.Enums;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class PessoaServiceTests
    {
        readonly PessoaService S = new PessoaService(new PessoaRepository(Ambiente.Conexao));

        public PessoaServiceTests() => Ambiente.Semear();

        [Fact]
        public void Obter_TodasComDescricaoDaNatureza() => Assert.Equal(new[] { "Loja Centro Ltda:Jurídica", "Maria Silva:Física" }, S.Obter().Select(p => p.NomeRSocial + ":" + p.NaturezaDesc));

        /// <summary>
        /// Only person 901 is seeded as Física, so Single fails if the filter lets the legal entity
        /// through.
        /// </summary>
        [Fact]
        public void ObterPorNatureza() => Assert.Equal(901m, S.Obter(PessoaNatureza.Fisica).Single().IdPessoa);

        [Fact]
        public void ObterPorId_NuloSeNaoExiste()
        {
            Assert.Equal("Jurídica", S.Obter(902).NaturezaDesc);
            Assert.Null(S.Obter(1));
        }
    }
}
