using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace ObroLor.Backoffice.Integration
{
    /// <summary>
    /// Envio síncrono dos pedidos às APIs de integração; uma resposta de erro lança Exception com a
    /// mensagem do servidor
    /// </summary>
    internal static class ClienteHttp
    {
        #region [ Atributos ]

        private static readonly HttpClient _http = new HttpClient();

        #endregion [ Atributos ]

        #region [ Métodos Públicos ]

        /// <summary>
        /// Envia o pedido (corpo, quando houver, em JSON) e devolve o corpo da resposta; fora de 2xx
        /// lança Exception com o campo campoMensagem do JSON de erro, ou com o próprio corpo/status.
        /// </summary>
        public static string Enviar(HttpMethod metodo, string url, object corpo, string campoMensagem)
        {
            using HttpRequestMessage pedido = new HttpRequestMessage(metodo, url);
            if (corpo != null)
                pedido.Content = new StringContent(JsonSerializer.Serialize(corpo), Encoding.UTF8, "application/json");

            using HttpResponseMessage resposta = _http.Send(pedido);
            using StreamReader leitor = new StreamReader(resposta.Content.ReadAsStream());
            string texto = leitor.ReadToEnd();

            if (!resposta.IsSuccessStatusCode)
                throw new Exception(Mensagem(texto, campoMensagem) ?? $"{(int)resposta.StatusCode} {resposta.ReasonPhrase}");

            return texto;
        }

        #endregion [ Métodos Públicos ]

        #region [ Métodos Privados ]

        private static string Mensagem(string texto, string campoMensagem)
        {
            try
            {
                using JsonDocument json = JsonDocument.Parse(texto);
                if (json.RootElement.ValueKind == JsonValueKind.Object && json.RootElement.TryGetProperty(campoMensagem, out JsonElement mensagem))
                    return mensagem.GetString();
            }
            catch (JsonException)
            {
            }

            return string.IsNullOrWhiteSpace(texto) ? null : texto;
        }

        #endregion [ Métodos Privados ]
    }
}
