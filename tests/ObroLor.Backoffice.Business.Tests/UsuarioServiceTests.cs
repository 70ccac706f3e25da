using ObroLor.Backoffice.Business.Services;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class UsuarioServiceTests
    {
        [Fact]
        public void NovaSenha_GeraSenhasAleatoriasDe7a11CaracteresHexadecimais()
        {
            var servico = new UsuarioService(null);
            var senhas = new HashSet<string>();

            for (int i = 0; i < 200; i++)
            {
                string senha = servico.NovaSenha();
                Assert.InRange(senha.Length, 7, 11);
                Assert.True(senha.All(c => "0123456789abcdef".Contains(c)), senha);
                senhas.Add(senha);
            }

            Assert.True(senhas.Count > 190);
        }
    }
}
