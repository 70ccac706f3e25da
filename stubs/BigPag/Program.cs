// Stand-in for the BigPag acquirer's transactions API (GET /transactions), used by the tests and
// the example in place of the real acquirer. It serves the payments of a JSON file given at its
// start, keeping those whose lastUpdate day is within startDate..endDate, paged.
// Usage: BigPag <port> <payments.json>   (listens on http://127.0.0.1:<port> only)
using System.Globalization;
using System.Text.Json;

if (args.Length < 2 || !int.TryParse(args[0], out int porta))
{
    Console.Error.WriteLine("Uso: BigPag <porta> <arquivo de pagamentos .json>");
    return 1;
}

List<JsonElement> pagamentos = JsonSerializer.Deserialize<List<JsonElement>>(File.ReadAllText(args[1]));

WebApplicationBuilder builder = WebApplication.CreateBuilder();
builder.WebHost.UseUrls($"http://127.0.0.1:{porta}");
WebApplication app = builder.Build();

app.MapGet("/transactions", (string startDate, string endDate, string page, string pageSize) =>
{
    if (!Data(startDate, out DateTime inicio) || !Data(endDate, out DateTime fim))
        return Results.BadRequest(new { message = "startDate e endDate são obrigatórios, no formato yyyy-MM-dd" });
    if (!int.TryParse(page, out int pagina) || pagina < 1 || !int.TryParse(pageSize, out int tamanho) || tamanho < 1)
        return Results.BadRequest(new { message = "page e pageSize são obrigatórios, inteiros a partir de 1" });

    List<JsonElement> itens = pagamentos
        .Where(p => p.GetProperty("lastUpdate").GetDateTime().Date >= inicio && p.GetProperty("lastUpdate").GetDateTime().Date <= fim)
        .Skip((int)Math.Min((long)(pagina - 1) * tamanho, int.MaxValue))
        .Take(tamanho)
        .ToList();

    return Results.Ok(new { payload = new { items = itens } });
});

app.Run();
return 0;

static bool Data(string texto, out DateTime data)
{
    return DateTime.TryParseExact(texto, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out data);
}
