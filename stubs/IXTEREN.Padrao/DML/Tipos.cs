// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: the enums shared by
// its products, each member stored under its [DefaultValue] code, with code<->enum converters.
// An unknown code gives the enum's empty member.
using IXTEREN.Util.Tipos;
using System;
using System.ComponentModel;

namespace IXTEREN.Padrao.DML
{
    public class Tipos
    {
        #region Enumeradores

        public enum EstadoCivil
        {
            [DefaultValue("0")] NaoInformado = 0,
            [DefaultValue("1")] Solteiro = 1,
            [DefaultValue("2")] Casado = 2,
            [DefaultValue("3")] Divorciado = 3,
            [DefaultValue("4")] Viuvo = 4,
            [DefaultValue("5")] Outros = 5
        }

        public enum Sexo
        {
            [DefaultValue("")] NaoInformado = 0,
            [DefaultValue("M")] Masculino = 1,
            [DefaultValue("F")] Feminino = 2
        }

        public enum TipoAcaoProcessoEsteira
        {
            [DefaultValue("")] NaoDefinido = 0,
            [DefaultValue("A")] AprovarEmEsteira = 1,
            [DefaultValue("F")] Finalizar = 2,
            [DefaultValue("U")] AprovarAutomatico = 3
        }

        public enum TipoBeneficiarioProposta
        {
            [DefaultValue("")] NaoDefinido = 0,
            [DefaultValue("C")] Cliente = 1,
            [DefaultValue("T")] Terceiro = 2
        }

        public enum TipoConta
        {
            [DefaultValue("0")] NaoInformado = 0,
            [DefaultValue("1")] ContaCorrente = 1,
            [DefaultValue("2")] ContaPoupanca = 2,
            [DefaultValue("3")] ContaSalario = 3,
            [DefaultValue("4")] ContaPagamento = 4
        }

        public enum TipoEndereco
        {
            [DefaultValue("0")] NaoInformado = 0,
            [DefaultValue("1")] Residencial = 1,
            [DefaultValue("2")] Comercial = 2,
            [DefaultValue("3")] Correspondencia = 3
        }

        public enum TipoInstalacao
        {
            [DefaultValue("0")] NaoInformado = 0,
            [DefaultValue("1")] Urbana = 1,
            [DefaultValue("2")] Rural = 2
        }

        public enum TipoOperadora
        {
            [DefaultValue("0")] NaoInformado = 0,
            [DefaultValue("1")] Claro = 1,
            [DefaultValue("2")] Oi = 2,
            [DefaultValue("3")] Tim = 3,
            [DefaultValue("4")] Vivo = 4,
            [DefaultValue("5")] Outras = 5
        }

        public enum TipoPessoa
        {
            [DefaultValue("")] tpNone = 0,
            [DefaultValue("F")] tpFisica = 1,
            [DefaultValue("J")] tpJuridica = 2
        }

        public enum TipoResidencia
        {
            [DefaultValue("0")] NaoInformado = 0,
            [DefaultValue("1")] Propria = 1,
            [DefaultValue("2")] Alugada = 2,
            [DefaultValue("3")] Familiares = 3,
            [DefaultValue("4")] Outros = 4
        }

        public enum TipoTelefone
        {
            [DefaultValue("0")] NaoInformado = 0,
            [DefaultValue("1")] Residencial = 1,
            [DefaultValue("2")] Comercial = 2,
            [DefaultValue("3")] Celular = 3,
            [DefaultValue("4")] Recado = 4
        }

        #endregion

        #region Conversores

        public static EstadoCivil ConverterEstadoCivil(int pCodigo) { return DoCodigo(pCodigo.ToString(), EstadoCivil.NaoInformado); }

        public static Sexo ConverterSexo(string pCodigo) { return DoCodigo(pCodigo, Sexo.NaoInformado); }
        public static string ConverterSexo(Sexo pEnum) { return pEnum.ToDefaultValue(); }

        public static TipoConta ConverterTipoConta(int pCodigo) { return DoCodigo(pCodigo.ToString(), TipoConta.NaoInformado); }
        public static int ConverterTipoConta(TipoConta pEnum) { return (int)pEnum; }

        public static TipoEndereco ConverterTipoEndereco(int pCodigo) { return DoCodigo(pCodigo.ToString(), TipoEndereco.NaoInformado); }
        public static int ConverterTipoEndereco(TipoEndereco pEnum) { return (int)pEnum; }

        public static TipoInstalacao ConverterTipoInstalacao(int pCodigo) { return DoCodigo(pCodigo.ToString(), TipoInstalacao.NaoInformado); }
        public static int ConverterTipoInstalacao(TipoInstalacao pEnum) { return (int)pEnum; }

        public static TipoOperadora ConverterTipoOperadora(int pCodigo) { return DoCodigo(pCodigo.ToString(), TipoOperadora.NaoInformado); }
        public static int ConverterTipoOperadora(TipoOperadora pEnum) { return (int)pEnum; }

        public static TipoPessoa ConverterTipoPessoa(string pCodigo) { return DoCodigo(pCodigo, TipoPessoa.tpNone); }
        public static string ConverterTipoPessoa(TipoPessoa pEnum) { return pEnum.ToDefaultValue(); }

        public static TipoResidencia ConverterTipoResidencia(int pCodigo) { return DoCodigo(pCodigo.ToString(), TipoResidencia.NaoInformado); }

        public static TipoTelefone ConverterTipoTelefone(int pCodigo) { return DoCodigo(pCodigo.ToString(), TipoTelefone.NaoInformado); }
        public static int ConverterTipoTelefone(TipoTelefone pEnum) { return (int)pEnum; }

        /// <summary>
        /// The member stored under the code, trimmed (the look-up ignores case); the fallback for a
        /// null or unknown code.
        /// </summary>
        internal static T DoCodigo<T>(string pCodigo, T pPadrao)
        {
            try
            {
                return (pCodigo ?? string.Empty).Trim().GetEnumValueFromDefaultValue<T>();
            }
            catch (ArgumentException)
            {
                return pPadrao;
            }
        }

        #endregion
    }
}
