// Exemplo: o painel de um usuário, lido do banco de dados substituto em dados/BPOCARTAO
// (a pasta vem da variável IXTEREN_DADOS, ou "dados" sob a pasta corrente).
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;

DashBoard painel = new BoDashboard().ObterDashBoard("operador", new DateTime(2026, 12, 1));

Console.WriteLine("Propostas por situação");
foreach (DashBoard_PropostasCadastradas item in painel.PropostasCadastradas)
{
    Console.WriteLine($"  {item.SituacaoProposta,-12} {item.Quantidade,4} {item.Valor,12:N2}");
}
Console.WriteLine("Percentuais");
foreach (DashBoard_PropostasCadastradas item in painel.PropostasCadastradas2)
{
    Console.WriteLine($"  {item.SituacaoProposta,-12} {item.Quantidade,4} {item.Percentual,8:N2}%");
}
