// Stand-in for the maker's back-office library IXTEREN.Back, which can't be had: its enums, each
// stored as its number or its [DefaultValue] code, with converters.
using IXTEREN.Util.Tipos;
using System;
using System.ComponentModel;

namespace IXTEREN.Back.DML
{
    public class TiposBack
    {
        /// <summary>
        /// The back office's proposal types: the card's TipoProposta plus 10.
        /// </summary>
        public enum TipoProposta
        {
        }

        public enum TipoHistoricoLiberacao
        {
            [DefaultValue("")] NaoDefinido = 0,
            [DefaultValue("C")] Credito = 1,
            [DefaultValue("D")] Debito = 2
        }

        public enum TipoConsultaFonte
        {
            NaoDefinido = 0,
            CrediLink = 1,
            BigData = 2
        }

        public enum MetodoConsultaFonte
        {
            [Description("Não Definido")] NaoDefinido = 0,
            [Description("Telefone")] Telefone = 1,
            [Description("Endereços")] Enderecos = 2,
            [Description("Dados Básicos")] DadosBasicos = 3
        }

        public enum MetodosCrediLink
        {
            [DefaultValue("BDTEL")] BigDataTelefone = 1,
            [DefaultValue("BDEND")] BigDataEnderecos = 2,
            [DefaultValue("BDBAS")] BigDataDadosBasicos = 3
        }

        public static TipoProposta ConverterTipoProposta(int pCodigo)
        {
            return (TipoProposta)pCodigo;
        }

        public static string ConverterTipoHistoricoLiberacao(TipoHistoricoLiberacao pEnum)
        {
            return pEnum.ToDefaultValue();
        }

        public static TipoConsultaFonte ConverterTipoConsultaFonte(int pCodigo)
        {
            return Enum.IsDefined(typeof(TipoConsultaFonte), pCodigo) ? (TipoConsultaFonte)pCodigo : TipoConsultaFonte.NaoDefinido;
        }

        public static int ConverterTipoConsultaFonte(TipoConsultaFonte pEnum)
        {
            return (int)pEnum;
        }

        public static MetodoConsultaFonte ConverterMetodoConsultaFonte(int pCodigo)
        {
            return Enum.IsDefined(typeof(MetodoConsultaFonte), pCodigo) ? (MetodoConsultaFonte)pCodigo : MetodoConsultaFonte.NaoDefinido;
        }

        public static int ConverterMetodoConsultaFonte(MetodoConsultaFonte pEnum)
        {
            return (int)pEnum;
        }

        public static string ConverterDescricaoMetodoConsultaFonte(MetodoConsultaFonte pEnum)
        {
            return pEnum.ToDescription();
        }

        public static string ConverterMetodosCrediLink(MetodosCrediLink pEnum)
        {
            return pEnum.ToDefaultValue();
        }
    }
}
