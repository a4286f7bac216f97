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

// Simulação de uma proposta de cartão consignado (produto 10, empregador 5, dados em dados/BPOCARTAO
// e a modalidade do produto em dados/BACK): os limites do cartão pela margem do cliente e o saque
// parcelado com suas parcelas e taxas.
SimulacaoCartao cartao = BoCartaoConsignado.SimularPropostaCartaoConsignado(TiposCartao.TipoProposta.CartaoMaisSaqueParcelado,
    BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, 5, 0, 10, 0, "12345678909", "55", "Maria", new DateTime(1980, 5, 10), 200, 0);
Console.WriteLine();
Console.WriteLine($"Cartão de {cartao.NomeCliente}: margem {cartao.ValorRMC:N2}, limite {cartao.LimiteCartao:N2}, saque {cartao.LimiteSaqueComplementar:N2}, compras {cartao.LimiteCompras:N2}");

IXTEREN.Cartao.DML.Produto produto = new BoProduto().ConsultarProduto(10);
IXTEREN.Back.DML.Modalidade modalidade = new IXTEREN.Back.BLL.BoModalidade().ConsultarModalidade(produto.CodigoModalidade);
IXTEREN.Calculos.DML.Simulacao saque = BoCartaoConsignado.SimularPropostaSaque(5, produto, modalidade, 0, 1000, 0, 12, 2.5,
    BoCartaoConsignado.RetornaDataBase(produto), "WEB");

Console.WriteLine($"Saque de {saque.ValorFinanciado:N2} em {saque.QuantidadeParcelas} parcelas, data base {saque.DataBase:dd/MM/yyyy}");
Console.WriteLine($"  financiado {saque.ValorPrincipal:N2}  IOF {saque.ValorIOC:N2}  líquido {saque.ValorLiquido:N2}");
Console.WriteLine("  Nº  Vencimento      Parcela   Principal      Juros     IOF");
foreach (IXTEREN.Calculos.DML.Parcela parcela in saque.Parcelas)
{
    Console.WriteLine($"  {parcela.Numero,2}  {parcela.DataVencimento:dd/MM/yyyy} {parcela.ValorParcela,10:N2} {parcela.PrincipalParcela,11:N2} {parcela.JurosParcela,10:N2} {parcela.IOCParcela,7:N2}");
}
Console.WriteLine("  Taxas      ao mês     ao ano");
Console.WriteLine($"  AP      {saque.Taxa.Ap.Mes,8:N4}% {saque.Taxa.Ap.Ano,9:N4}%");
Console.WriteLine($"  CL      {saque.Taxa.Cl.Mes,8:N4}% {saque.Taxa.Cl.Ano,9:N4}%");
Console.WriteLine($"  Nominal {saque.Taxa.Nominal.Mes,8:N4}% {saque.Taxa.Nominal.Ano,9:N4}%");
Console.WriteLine($"  CET     {saque.Taxa.Cet.Mes,8:N4}% {saque.Taxa.Cet.Ano,9:N4}%");
