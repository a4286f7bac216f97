// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: document and file
// types shared by its products.
using System.ComponentModel;

namespace IXTEREN.Padrao.Tipos
{
    /// <summary>
    /// Document types, stored as their number.
    /// </summary>
    public enum TipoDocumento
    {
        [Description("Não Definido")] NaoDefinido = 0,
        [Description("CPF do Cliente")] ClienteCpf = 1,
        [Description("RG")] RG = 2,
        [Description("RNE")] RNE = 3,
        [Description("Carteira da OAB")] CarteiraOAB = 4,
        [Description("Identificação Split")] IdentificacaoSplit = 5,
        [Description("Assinatura Pessoal Autorizado")] AssinaturaPessoalAutorizado = 6,
        [Description("Assinatura Pessoal Não Autorizado")] AssinaturaPessoalNaoAutorizado = 7,
        [Description("CCB Cartão Benefício")] CartaoBeneficioCCB = 8,
        [Description("CCB Cartão Benefício Sem Seguro")] CartaoBeneficioCCBSemSeguro = 9,
        [Description("Termo de Autorização Cartão Digital")] TermoAutorizacaoCartaoDigital = 10,
        [Description("Termo de Autorização Cartão Digital Sem Seguro")] TermoAutorizacaoCartaoDigitalSemSeguro = 11,
        [Description("Termo de Autorização Cartão e CPF")] TermoAutorizacaoCartaoECPF = 12,
        [Description("Termo de Cientificação do Cartão")] TermoCientificacaoCartao = 13
    }

    /// <summary>
    /// File extensions, stored in upper case.
    /// </summary>
    public enum TipoExtensaoArquivo
    {
        [DefaultValue("")] NaoDefinido = 0,
        [DefaultValue("PDF")] PDF = 1,
        [DefaultValue("JPG")] JPG = 2,
        [DefaultValue("JPEG")] JPEG = 3,
        [DefaultValue("PNG")] PNG = 4,
        [DefaultValue("HTML")] HTML = 5
    }
}

namespace IXTEREN.Padrao.Tipos
{
    /// <summary>
    /// Kind of payroll consigner of an employer, stored as its number.
    /// </summary>
    public enum TipoConsignataria
    {
        DESCONHECIDA = 0,
        PUBLICA = 1,
        PRIVADA = 2
    }
}
