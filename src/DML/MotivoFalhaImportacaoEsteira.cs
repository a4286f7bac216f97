/*
 * Lists the reasons an esteira import can fail, such as an invalid layout, a duplicate name or a
 * failed write.
 */
namespace IXTEREN.Cartao.DML
{
    public enum MotivoFalhaImportacaoEsteira
    {
        LayoutInvalido = 0,
        VersaoNaoSuportada = 1,
        ArquivoInvalido = 2,
        DestinoInvalido = 3,
        NomeDuplicado = 4,
        AtividadesInvalidas = 5,
        Gravacao = 6
    }
}
