/*
 * Converts the card module's enumerations to and from the text codes, integers and display labels
 * used outside them, and declares those enumerations as nested types. Most text-to-enum converters
 * pass the text to GetEnumValueFromDefaultValue or EnumUtil.GetEnumByDefaultValue inside try/catch
 * and return a fixed member when that throws, while the opposite direction calls ToDefaultValue or
 * ToDescription; number-to-enum converters cast. A few converters branch by hand instead, such as
 * the authentication-type pair, ConverterTipoComando, ConverterTipoFiltro and the BPO averbação
 * pair. ObterTiposPropostaPorCliente and ConverterDescricaoTipoProduto read the static client
 * setting IXTEREN.Clientes.Sigla.Cliente on each call, and ObterProcessadoraMargem picks a margin
 * processor per layout. All methods are static and none keeps state between calls.
 */
using IXTEREN.Clientes.Atributos;
using IXTEREN.Util.Atributos;
using IXTEREN.Util.Tipos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using static IXTEREN.Cartao.DML.TiposCartao.TipoProposta;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Holds only static methods and nested enums, so callers reach the types as
    /// TiposCartao.TipoProposta and so on, and an instance carries no state. It derives from
    /// IXTEREN.Padrao.DML.Tipos, whose nested TipoAcaoProcessoEsteira is the one enum from that
    /// base used below.
    /// </summary>
    public class TiposCartao : IXTEREN.Padrao.DML.Tipos
    {
        /// <summary>
        /// Reads a formalization code into TipoFormalizacao. Any exception from
        /// GetEnumValueFromDefaultValue is caught and NaoDefinido returned, so the result alone
        /// does not tell a failed lookup apart from a code that resolved to NaoDefinido.
        /// </summary>
        public static TipoFormalizacao ConverterTipoFormalizacao(String pTipo) {
            try {
                // The declared codes are F for Fisica and D for Digital, with the empty string
                // attached to NaoDefinido.
                return pTipo.GetEnumValueFromDefaultValue<TipoFormalizacao>();
            }
            catch {
                return TipoFormalizacao.NaoDefinido;
            }
        }

        /// <summary>
        /// Opposite of the parser above: ToDefaultValue yields the member's DefaultValue code, so
        /// Digital is written as D, the same code the parser reads.
        /// </summary>
        public static String ConverterTipoFormalizacao(TipoFormalizacao pEnum) {
            return (pEnum.ToDefaultValue());
        }

        /// <summary>
        /// Reads a reason code, R for Recusa and P for Pendencia. A lookup exception is swallowed
        /// and NaoDefinido returned, the member whose declared code is the empty string.
        /// </summary>
        public static TipoMotivo ConverterTipoMotivo(String pTipo) {
            try {
                return pTipo.GetEnumValueFromDefaultValue<TipoMotivo>();
            }
            catch {
                return TipoMotivo.NaoDefinido;
            }
        }

        /// <summary>
        /// Writes R or P for the two real reasons and the empty code for NaoDefinido.
        /// </summary>
        public static String ConverterTipoMotivo(TipoMotivo pEnum) {
            return (pEnum.ToDefaultValue());
        }

        /// <summary>
        /// Reads S, N, P or T. TipoSituacao has no neutral member, so a failed lookup yields Ativo,
        /// the zero member, and an unreadable stored code is reported as active.
        /// </summary>
        public static TipoSituacao ConverterTipoSituacao(String pTipo) {
            try {
                return pTipo.GetEnumValueFromDefaultValue<TipoSituacao>();
            }
            catch {
                return TipoSituacao.Ativo;
            }
        }
        /// <summary>
        /// Writes the one-letter code from the member's DefaultValue; Ativo is S and Inativo is N.
        /// </summary>
        public static String ConverterTipoSituacao(TipoSituacao pEnum) {
            return (pEnum.ToDefaultValue());
        }

        /// <summary>
        /// Reads a command type by searching for single letters rather than through the
        /// DefaultValue lookup, so longer text is accepted: any string containing A means Arquivo,
        /// otherwise any containing M means Manual. The search is case-sensitive, so "a" matches
        /// nothing and gives NaoDefinido.
        /// </summary>
        public static TiposComando ConverterTipoComando(String pTipoComando) {
            TiposComando vTipoComando = TiposComando.NaoDefinido;

            // Null and empty text stop here, before Contains, which would throw on a null
            // receiver.
            if (String.IsNullOrEmpty(pTipoComando)) {
                return vTipoComando;
            }

            // Order decides mixed text: "MA" holds both letters and becomes Arquivo because A is
            // tested first, while "NM" becomes Manual.
            if (pTipoComando.Contains("A")) {
                vTipoComando = TiposComando.Arquivo;
            }
            else if (pTipoComando.Contains("M")) {
                vTipoComando = TiposComando.Manual;
            }
            else if (pTipoComando.Contains("N")) {
                // Text holding N but neither A nor M keeps the NaoDefinido it started with, the
                // same result as text holding none of the three letters, such as "X".
                vTipoComando = TiposComando.NaoDefinido;
            }

            return (vTipoComando);
        }

        /// <summary>
        /// Writes N, A or M from the DefaultValue attributes; each of those single letters, read
        /// back by ConverterTipoComando, lands on the same member it came from.
        /// </summary>
        public static String ConverterTipoComando(TiposComando pTiposComando) {
            return (pTiposComando.ToDefaultValue());
        }

        /// <summary>
        /// Reads a three-letter status code such as APR or PAG. A lookup exception gives Cadastro,
        /// the zero member whose code is CAD, so an unreadable status is reported as Cadastro.
        /// </summary>
        public static TipoSituacaoProposta ConverterTipoSituacaoProposta(String pTipoSituacaoProposta) {
            try {
                return pTipoSituacaoProposta.GetEnumValueFromDefaultValue<TipoSituacaoProposta>();
            }
            catch {
                return TipoSituacaoProposta.Cadastro;
            }
        }

        /// <summary>
        /// Writes the three-letter code, the form ConverterTipoSituacaoProposta(String) reads back.
        /// </summary>
        public static String ConverterTipoSituacaoProposta(TipoSituacaoProposta pTipoSituacaoProposta) {
            return (pTipoSituacaoProposta.ToDefaultValue());
        }

        /// <summary>
        /// Returns the plural label used for each status group.
        /// </summary>
        public static String ConverterDescricaoTipoSituacaoProposta(TipoSituacaoProposta pTipoSituacaoProposta)
        {
            // The switch names all twelve declared members, so default is reached only by
            // undeclared numbers: (TipoSituacaoProposta)42 gives "Cadastradas", the same label as
            // Cadastro. These labels are written here and do not come from the Description
            // attributes.
            switch (pTipoSituacaoProposta)
            {
                case TipoSituacaoProposta.Cadastro: return "Cadastradas";
                case TipoSituacaoProposta.Andamento: return "Em Andamento";
                case TipoSituacaoProposta.Cancelado: return "Canceladas";
                case TipoSituacaoProposta.CCB: return "CCB";
                case TipoSituacaoProposta.Aprovado: return "Aprovadas";
                case TipoSituacaoProposta.Integrado: return "Integradas";
                case TipoSituacaoProposta.Reprovado: return "Reprovadas";
                case TipoSituacaoProposta.Pendente: return "Pendentes";
                // Simulacao's label here carries the accent, "Simulação", while its Description
                // attribute is "Simulacao"; a change to one does not reach the other.
                case TipoSituacaoProposta.Simulacao: return "Simulação";
                case TipoSituacaoProposta.Liberado: return "Liberado";
                case TipoSituacaoProposta.Pago: return "Pago";
                case TipoSituacaoProposta.Total: return "Total";
                default: return "Cadastradas";
            }
        }

        /// <summary>
        /// Reads a file extension into TipoExtensaoArquivo from IXTEREN.Padrao.Tipos. Null, empty
        /// or whitespace-only text returns NaoDefinido without calling the lookup; other text is
        /// upper-cased first, so "pdf" and "PDF" reach the lookup as the same string, while " pdf"
        /// keeps its leading space because nothing trims it.
        /// </summary>
        public static IXTEREN.Padrao.Tipos.TipoExtensaoArquivo ConverterTipoExtensaoArquivo(String pExtensao) {
            try {
                return (string.IsNullOrWhiteSpace(pExtensao) ? Padrao.Tipos.TipoExtensaoArquivo.NaoDefinido : pExtensao.ToUpper().GetEnumValueFromDefaultValue<IXTEREN.Padrao.Tipos.TipoExtensaoArquivo>());
            }
            catch {
                return Padrao.Tipos.TipoExtensaoArquivo.NaoDefinido;
            }
        }
        /// <summary>
        /// Writes the extension code via ToDefaultValue; the case that comes out is whatever the
        /// attributes declare, independent of the upper-casing done when reading.
        /// </summary>
        public static String ConverterTipoExtensaoArquivo(IXTEREN.Padrao.Tipos.TipoExtensaoArquivo pExtensao) {
            return (pExtensao.ToDefaultValue());
        }


        /// <summary>
        /// Casts a stored number to TipoDocumento. A C# enum cast accepts any int, so a number with
        /// no declared member comes back as that raw number.
        /// </summary>
        public static IXTEREN.Padrao.Tipos.TipoDocumento ConverterTipoDocumento(Int32 pTipoDocumento)
        {
            try
            {
                return ((IXTEREN.Padrao.Tipos.TipoDocumento)pTipoDocumento);
            }
            catch
            {
                return Padrao.Tipos.TipoDocumento.ClienteCpf;
            }
        }
        /// <summary>
        /// Named with an Int suffix because ConverterTipoDocumento(TipoDocumento) already exists
        /// returning String, and C# cannot overload two methods that differ only in return type.
        /// </summary>
        public static Int32 ConverterTipoDocumentoInt(IXTEREN.Padrao.Tipos.TipoDocumento pTipoDocumento)
        {
            return ((int)pTipoDocumento);
        }
        /// <summary>
        /// Returns the member's Description text through ToDescription for display, while the Int
        /// variant above gives the stored number.
        /// </summary>
        public static String ConverterTipoDocumento(IXTEREN.Padrao.Tipos.TipoDocumento pTipoDocumento)
        {
            return (pTipoDocumento.ToDescription());
        }



        /// <summary>
        /// Casts a stored product number; the enum runs from NaoDefinido 0 to
        /// CartaoConsignadoCompra 9. A number outside that range survives the cast as is, and
        /// ConverterDescricaoTipoProduto then turns it into an empty label.
        /// </summary>
        public static TipoProduto ConverterTipoProduto(Int32 pTipo) {
            try {
                return ((TipoProduto)pTipo);
            }
            catch {
                return TipoProduto.NaoDefinido;
            }
        }
        /// <summary>
        /// Shares its name with the parser above because the parameter types differ, int in one and
        /// TipoProduto in the other; the result is the declared number, such as 4 for
        /// CartaoBeneficio.
        /// </summary>
        public static Int32 ConverterTipoProduto(TipoProduto pTipo) {
            return ((int)pTipo);
        }
        /// <summary>
        /// Label for the product. The text for CartaoConsignado depends on the current client: for
        /// RalreLin it reads as a salary advance. NaoDefinido and any undeclared value give an empty
        /// string.
        /// </summary>
        public static String ConverterDescricaoTipoProduto(TipoProduto pTipo)
        {
            // Starts empty so that any product missing from the chain below, NaoDefinido included,
            // falls through with an empty label.
            var desc = string.Empty;
            // Only CartaoConsignado consults the client; CartaoConsignadoCompra and
            // CartaoBeneficioCompra get fixed labels with a " - Compra" suffix whatever the
            // client, so for RalreLin CartaoConsignadoCompra still reads "Cartão Consignado -
            // Compra".
            if (pTipo == TipoProduto.CartaoConsignado)
            {
                // The client is read from the static IXTEREN.Clientes.Sigla.Cliente on each call,
                // so the label follows the value held at that moment and nothing is cached.
                if (IXTEREN.Clientes.Sigla.Cliente == IXTEREN.Clientes.Sigla.Clientes.RalreLin)
                    desc = "Antecipação de Remuneração";
                else
                    desc = "Cartão Consignado";
            }
            else if (pTipo == TipoProduto.Avancard)
                desc = "Avancard";
            else if (pTipo == TipoProduto.VitalPrime)
                desc = "Vital Prime";
            else if (pTipo == TipoProduto.CartaoBeneficio)
                desc = "Cartão Benefício";
            else if (pTipo == TipoProduto.Adiantamento_Salarial)
                desc = "Adiantamento Salarial";
            else if (pTipo == TipoProduto.EmprestimoConsignado)
                desc = "Empréstimo Consignado";
            else if (pTipo == TipoProduto.CreditoPessoal)
                desc = "Crédito Pessoal";
            else if (pTipo == TipoProduto.CartaoBeneficioCompra)
                desc = "Cartão Benefício - Compra";
            else if (pTipo == TipoProduto.CartaoConsignadoCompra)
                desc = "Cartão Consignado - Compra";

            // The chain stops at the first matching member, so every declared product except
            // NaoDefinido gets exactly one non-empty label.
            return desc;
        }

        /// <summary>
        /// Reads V, R or L into TipoCalculoSaque. A lookup exception gives ValorSolicitado, the
        /// zero member with code V.
        /// </summary>
        public static TipoCalculoSaque ConverterTipoCalculoSaque(String pTipo) {
            try {
                return pTipo.GetEnumValueFromDefaultValue<TipoCalculoSaque>();
            }
            catch {
                return TipoCalculoSaque.ValorSolicitado;
            }
        }
        /// <summary>
        /// Writes the single-letter code, V, R or L.
        /// </summary>
        public static String ConverterTipoCalculoSaque(TipoCalculoSaque pTipo) {
            return (pTipo.ToDefaultValue());
        }

        /// <summary>
        /// Reads B, V or S. Here V means DataVencimento, while in TipoCalculoSaque the same letter
        /// means ValorSolicitado, so the letter alone does not say which enum it belongs to. A
        /// lookup exception gives DataBase.
        /// </summary>
        public static TipoValidacaoIdade ConverterTipoValidacaoIdade(String pTipo) {
            try {
                return pTipo.GetEnumValueFromDefaultValue<TipoValidacaoIdade>();
            }
            catch {
                return TipoValidacaoIdade.DataBase;
            }
        }
        /// <summary>
        /// Writes B, V or S from the member's DefaultValue.
        /// </summary>
        public static String ConverterTipoValidacaoIdade(TipoValidacaoIdade pTipo) {
            return (pTipo.ToDefaultValue());
        }

        /// <summary>
        /// Casts a stored proposal-type number. Values 0 to 20 are declared; any other int survives
        /// the cast unchanged.
        /// </summary>
        public static TipoProposta ConverterTipoProposta(Int32 pTipo) {
            try {
                return ((TipoProposta)pTipo);
            }
            catch {
                return TipoProposta.NaoDefinido;
            }
        }
        /// <summary>
        /// Returns the declared number, for example 7 for CartaoSaqueRefin.
        /// </summary>
        public static Int32 ConverterTipoProposta(TipoProposta pTipo) {
            return ((int)pTipo);
        }
        /// <summary>
        /// Returns the Description text, which often differs from the member name:
        /// CartaoMaisSaqueParcelado reads "Cartão Sacado" and CartaoSaqueEmprestimo reads "Crédito
        /// Consignado".
        /// </summary>
        public static String ConverterDescricaoTipoProposta(TipoProposta pTipo) {
            return (pTipo.ToDescription());
        }
        /// <summary>
        /// Builds the proposal types offered to the current client in three layers: a base list
        /// chosen per client, then CartaoSaqueRefin and CartaoCompraDeDivida for clients in two
        /// fixed sets, then extras for Alvonex and Brivavia. The list keeps that sequence, so
        /// callers that show it in order see the base types first.
        /// </summary>
        public static List<TipoProposta> ObterTiposPropostaPorCliente()
        {
            // Read once into a local, so every check below uses the same client even if the static
            // value changes during the call.
            IXTEREN.Clientes.Sigla.Clientes vSiglaCliente = IXTEREN.Clientes.Sigla.Cliente;
            // A fresh list per call; the caller may add or remove entries without affecting later
            // calls.
            List<TipoProposta> vTiposProposta = new List<TipoProposta>() { };

            // Only MIDAZO and Nortanix replace the base list. The dictionary is rebuilt on each
            // call and is not shared between calls.
            Dictionary<IXTEREN.Clientes.Sigla.Clientes, List<TipoProposta>> vConfigTipoPropostaPorCliente = new Dictionary<IXTEREN.Clientes.Sigla.Clientes, List<TipoProposta>>()
            {
                { IXTEREN.Clientes.Sigla.Clientes.MIDAZO,     new List<TipoProposta> {CartaoMaisSaqueParcelado, CartaoMaisSaqueRotativo, CartaoDeCredito, CartaoSaqueComplementar, CartaoSaqueRotativo} },
                { IXTEREN.Clientes.Sigla.Clientes.Nortanix, new List<TipoProposta> {CartaoMaisSaqueParcelado, CartaoSaqueComplementar} }
            };

            // Any client without an entry gets the four default types. For Brivavia that base is
            // CartaoMaisSaqueParcelado, CartaoDeCredito, CartaoSaqueComplementar and
            // CartaoSaqueEmprestimo, and the three extras added further down bring it to seven.
            if (vConfigTipoPropostaPorCliente.ContainsKey(vSiglaCliente))
                vTiposProposta.AddRange(vConfigTipoPropostaPorCliente[vSiglaCliente]);
            else
                vTiposProposta.AddRange(new[] { CartaoMaisSaqueParcelado, CartaoDeCredito, CartaoSaqueComplementar, CartaoSaqueEmprestimo });

            // Five clients get CartaoSaqueRefin. MIDAZO, for example, ends with its five listed
            // types plus CartaoSaqueRefin, six in all, because it is absent from the
            // CartaoCompraDeDivida set below.
            if ((new HashSet<IXTEREN.Clientes.Sigla.Clientes>() { IXTEREN.Clientes.Sigla.Clientes.Alvonex, IXTEREN.Clientes.Sigla.Clientes.Norvalia, IXTEREN.Clientes.Sigla.Clientes.Nortanix, IXTEREN.Clientes.Sigla.Clientes.MIDAZO, IXTEREN.Clientes.Sigla.Clientes.SelviTec }).Contains(vSiglaCliente))
                vTiposProposta.Add(CartaoSaqueRefin);
            
            // Seven clients get CartaoCompraDeDivida. Nortanix passes both sets, so it ends with
            // CartaoMaisSaqueParcelado, CartaoSaqueComplementar, CartaoSaqueRefin and
            // CartaoCompraDeDivida; DorbeBex, ZalneVia and SolsaFen pass only this one and end
            // with the four defaults plus CartaoCompraDeDivida, five in all.
            if ((new HashSet<IXTEREN.Clientes.Sigla.Clientes>() { IXTEREN.Clientes.Sigla.Clientes.Alvonex, IXTEREN.Clientes.Sigla.Clientes.Norvalia, IXTEREN.Clientes.Sigla.Clientes.SelviTec, IXTEREN.Clientes.Sigla.Clientes.Nortanix, IXTEREN.Clientes.Sigla.Clientes.DorbeBex, IXTEREN.Clientes.Sigla.Clientes.ZalneVia, IXTEREN.Clientes.Sigla.Clientes.SolsaFen}).Contains(vSiglaCliente))
                vTiposProposta.Add(CartaoCompraDeDivida);

            // Alvonex also gets CartaoSaqueParcelado. It is absent from both the default list and
            // MIDAZO's list, so no duplicate appears.
            if (vSiglaCliente == IXTEREN.Clientes.Sigla.Clientes.Alvonex)
                vTiposProposta.Add(CartaoSaqueParcelado);

            // Brivavia gets parcelado plus the two external variants, added after the default set.
            if (vSiglaCliente == IXTEREN.Clientes.Sigla.Clientes.Brivavia)
                vTiposProposta.AddRange(new[] { CartaoSaqueParcelado, CartaoSaqueComplementarExterno, CartaoSaqueRefinExterno });
            

            // Alvonex traced end to end: four defaults, then CartaoSaqueRefin,
            // CartaoCompraDeDivida and CartaoSaqueParcelado, seven entries. Norvalia and SelviTec
            // stop at six, having no client-specific extra.
            return vTiposProposta;
        }

        /// <summary>
        /// Maps a stored number to TipoFiltro by explicit comparison, not a cast, so only 1 and 2
        /// give a real filter and 0, 3 or -5 all give NaoDefinido.
        /// </summary>
        public static TipoFiltro ConverterTipoFiltro(Int32 pTipo)
        {
            if (pTipo == (int)TipoFiltro.PropostasEsteira)
                return TipoFiltro.PropostasEsteira;
            else if (pTipo == (int)TipoFiltro.PropostasEsteiraCompra)
                return TipoFiltro.PropostasEsteiraCompra;
            else
                return TipoFiltro.NaoDefinido;
        }
        /// <summary>
        /// The reverse works the same way: the two real filters give 1 and 2, and NaoDefinido or
        /// any undeclared value, such as (TipoFiltro)5, gives 0.
        /// </summary>
        public static Int32 ConverterTipoFiltro(TipoFiltro pTipo) {
            if (pTipo == TipoFiltro.PropostasEsteira)
                return ((Int32)TipoFiltro.PropostasEsteira);
            else if (pTipo == TipoFiltro.PropostasEsteiraCompra)
                return ((Int32)TipoFiltro.PropostasEsteiraCompra);
            else
                return ((Int32)TipoFiltro.NaoDefinido);
        }

        /// <summary>
        /// Casts a stored number to NaturezaOcupacao; the declared range is 0 to 11.
        /// </summary>
        public static NaturezaOcupacao ConverterNaturezaOcupacao(Int32 pTipo) {
            try {
                return ((NaturezaOcupacao)pTipo);
            }
            catch {
                return NaturezaOcupacao.NaoDefinido;
            }
        }
        /// <summary>
        /// Returns the declared number, for instance 7 for Funcionario_Publico.
        /// </summary>
        public static Int32 ConverterNaturezaOcupacao(NaturezaOcupacao pTipo) {
            return ((int)pTipo);
        }
        /// <summary>
        /// Returns the Description text; several differ from the member names, such as Agricultores
        /// reading "Agricultores/Pecuaristas" and Sacerdote reading "Pastor/Padre/Sacerdote".
        /// </summary>
        public static String ConverterDescricaoNaturezaOcupacao(NaturezaOcupacao pTipo) {
            return (pTipo.ToDescription());
        }

        /// <summary>
        /// Reads F or P into TipoValor. A lookup exception gives Fixo, so an unreadable code is
        /// treated as a fixed amount rather than a percentage.
        /// </summary>
        public static TipoValor ConverterTipoValor(String pTipo) {
            try {
                return pTipo.GetEnumValueFromDefaultValue<TipoValor>();
            }
            catch {
                return TipoValor.Fixo;
            }
        }

        /// <summary>
        /// Writes F for Fixo and P for Percentual.
        /// </summary>
        public static String ConverterTipoValor(TipoValor pTipo) {
            return (pTipo.ToDefaultValue());
        }

        /// <summary>
        /// Returns 1, 2 or 3 for the declared members; TipoConsultaEmpregador starts at 1 and has
        /// no zero member.
        /// </summary>
        public static Int32 ConverterTipoConsultaEmpregador(TipoConsultaEmpregador pTipoConsulta) 
        {
            return ((Int32)pTipoConsulta);
        }

        /// <summary>
        /// Reads P, T, I, F or E. A lookup exception gives Pendente, the zero member.
        /// </summary>
        public static StatusProcessamento ConverterStatusProcessamento(String pStatus) {
            try {
                return pStatus.GetEnumValueFromDefaultValue<StatusProcessamento>();
            }
            catch {
                return StatusProcessamento.Pendente;
            }
        }
        /// <summary>
        /// Writes the one-letter processing code.
        /// </summary>
        public static String ConverterStatusProcessamento(StatusProcessamento pStatus) {
            return (pStatus.ToDefaultValue());
        }

        /// <summary>
        /// Casts a stored number to TipoServico; 0 to 2 are declared.
        /// </summary>
        public static TipoServico ConverterTipoServico(Int32 pTipo) {
            try {
                return ((TipoServico)pTipo);
            }
            catch {
                return TipoServico.NaoDefinido;
            }
        }
        /// <summary>
        /// Returns the declared number.
        /// </summary>
        public static Int32 ConverterTipoServico(TipoServico pTipo) {
            return ((Int32)pTipo);
        }

        /// <summary>
        /// Casts a stored number to TipoArquivo; 0 to 2 are declared.
        /// </summary>
        public static TipoArquivo ConverterTipoArquivo(Int32 pTipo) {
            try {
                return ((TipoArquivo)pTipo);
            }
            catch {
                return TipoArquivo.NaoDefinido;
            }
        }
        /// <summary>
        /// Returns the declared number, for example 2 for AlvonexProducaoLR.
        /// </summary>
        public static Int32 ConverterTipoArquivo(TipoArquivo pTipo) {
            return ((int)pTipo);
        }

        /// <summary>
        /// Reads a layout code such as GOVGO or PREFRECIFE. Unlike the other parsers it does not
        /// swallow every error: only an exception whose message contains the lookup's not-found
        /// text becomes Padrao, and any other exception goes on to the caller.
        /// </summary>
        public static LayoutConsignacao ConverterLayoutConsignacao(String pLayout) {
            try {
                return pLayout.GetEnumValueFromDefaultValue<LayoutConsignacao>();
            }
            catch (Exception ex)
            {
                // The test matches the message text literally, so it depends on the exact wording
                // the lookup throws with; an exception worded differently takes the throw branch.
                if (ex.Message.Contains("Nenhum item encontrado para a valor default"))
                    return LayoutConsignacao.Padrao;
                else
                    throw ex;
            }
        }
        /// <summary>
        /// Writes the layout's code; if ToDefaultValue throws, PADR is returned, which is the code
        /// Padrao itself carries.
        /// </summary>
        public static String ConverterLayoutConsignacao(LayoutConsignacao pLayout) {
            try {
                return pLayout.ToDefaultValue();
            }
            catch {
                return "PADR";
            }
        }
        /// <summary>
        /// Picks the web-service path for a layout served through ProcessadoraMargem.ConsigFacil.
        /// Eleven layouts have their own path; every other layout, including ones
        /// ObterProcessadoraMargem assigns to ConsigFacil such as Prefeitura_Jaboatao_PE,
        /// Prefeitura_Natal_RN and Prefeitura_Ivinhema_MS, receives the default path.
        /// </summary>
        public static String ConverterLayoutConsignacaoConsigFacil(LayoutConsignacao pLayout) 
        {
            String vUrl = String.Empty;

            switch (pLayout)
            {
                case LayoutConsignacao.Prefeitura_JoaoPessoa: vUrl = "/teste_integrador/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_Recife: vUrl = "/recife/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_CearaMirim: vUrl = "/cearamirim/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_Teresina: vUrl = "/teresina/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_Caxias: vUrl = "/caxias/integrador_wsdl.php"; break;
                case LayoutConsignacao.Governo_Maranhao: vUrl = "/maranhao/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_Cabedelo_PB: vUrl = "/cabedelo/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_Cuiaba: vUrl = "/cuiaba/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_PortoVelho_RO: vUrl = "/portovelho/integrador_wsdl.php"; break;
                case LayoutConsignacao.Prefeitura_Piaui_PI: vUrl = "piaui"; break;
                case LayoutConsignacao.Prefeitura_Ipatinga_MG: vUrl = "/ipatingamg/integrador_wsdl.php"; break;
                // The listed paths end in integrador_wsdl.php with an underscore, while this
                // default ends in integrador-wsdl.php with a hyphen; this method does not read the
                // path held in ConsigFacil's DefaultValue attribute.
                default: vUrl = "/integrador/integrador-wsdl.php"; break;
            }

            return vUrl;
        }
        /// <summary>
        /// Returns the layout's display name. Every declared member carries a non-empty
        /// Description, so "Padrão" comes back only when ToDescription yields null or empty text or
        /// throws.
        /// </summary>
        public static String ConverterDescricaoLayoutConsignacao(LayoutConsignacao pLayout) 
        {
            try
            {
                var nome = pLayout.ToDescription();
                // Padrao's own Description is also "Padrão", so callers cannot tell that member
                // from the fallback by the text alone.
                return string.IsNullOrEmpty(nome) ? "Padrão" : nome;
            } 
            catch 
            {
                return "Padrão";
            }
        }

        /// <summary>
        /// Returns the layout's number as text: Governo_Goias gives "3" and Prefeitura_Recife gives
        /// "147". Because the member's number is the output, renumbering a member changes this
        /// value.
        /// </summary>
        public static String ConverterConvenioLayoutConsignacao(LayoutConsignacao pLayout) 
        {
            try
            {
              // Every declared layout number is non-negative, so ToString gives plain digits with
              // no sign.
              var number = (int)pLayout;
              return number.ToString();
            } 
            catch 
            {                
                return "0";
            }
        }
        /// <summary>
        /// Chooses the margin processor for a layout from a hand-written switch. It does not read
        /// the ProcessadoraMargemVinculada attributes on the enum, so editing an attribute leaves
        /// this result unchanged, and a new layout returns NaoDefinido until it gets a case here.
        /// </summary>
        public static ProcessadoraMargem ObterProcessadoraMargem(LayoutConsignacao pLayout)
        {
            switch (pLayout)
            {
                // File-based layouts, eight members, among them Governo_Goias_Arquivo, while
                // Governo_Goias itself goes to NeoConsig below; the two are separate members with
                // codes GOVGO and GOVGO2.
                case LayoutConsignacao.Prefeitura_Juriti                        : return ProcessadoraMargem.Arquivo;
                case LayoutConsignacao.Prefeitura_Cajamar                       : return ProcessadoraMargem.Arquivo;
                case LayoutConsignacao.Prefeitura_Portel                        : return ProcessadoraMargem.Arquivo;
                case LayoutConsignacao.Prefeitura_Louveira                      : return ProcessadoraMargem.Arquivo;
                case LayoutConsignacao.Prefeitura_Obidos                        : return ProcessadoraMargem.Arquivo;
                case LayoutConsignacao.Prefeitura_Abaetetuba                    : return ProcessadoraMargem.Arquivo;
                case LayoutConsignacao.Prefeitura_ItapecericaDaSerra            : return ProcessadoraMargem.Arquivo;
                case LayoutConsignacao.Governo_Goias_Arquivo                    : return ProcessadoraMargem.Arquivo;
                
                // NeoConsig group. For example Prefeitura_Guarulhos returns
                // ProcessadoraMargem.NeoConsig, value 4.
                case LayoutConsignacao.Governo_Goias                            : return ProcessadoraMargem.NeoConsig;
                case LayoutConsignacao.Prefeitura_Guarulhos                     : return ProcessadoraMargem.NeoConsig;
                case LayoutConsignacao.Prefeitura_Sorocaba                      : return ProcessadoraMargem.NeoConsig;
                case LayoutConsignacao.Prefeitura_RioDeJaneiro                  : return ProcessadoraMargem.NeoConsig;
                case LayoutConsignacao.Prefeitura_Sao_Luis_MA                   : return ProcessadoraMargem.NeoConsig;
                case LayoutConsignacao.Prefeitura_Sao_Goncalo_RJ                : return ProcessadoraMargem.NeoConsig;

                // ZetraSoft has the largest group here, nineteen layouts from Aeronautica to
                // Prefeitura_Americana_SP.
                case LayoutConsignacao.Aeronautica                              : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Governo_Parana                           : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Curitiba                      : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Foz_Iguacu                    : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_BeloHorizonte                 : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Cariacica_ES                  : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Serra_ES                      : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_SaoBernardoDoCampo_SP         : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Tribunal_Regional_Do_Trabalho            : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_NovaLima_MG                   : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Governo_Espirito_Santo                   : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Hortolandia_SP                : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Sitio_Mato_BA                 : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_POA_SP                        : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Tres_Rios_RJ                  : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Macae_RJ                      : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_PedroLeopoldo_MG              : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Braganca_SP                   : return ProcessadoraMargem.ZetraSoft;
                case LayoutConsignacao.Prefeitura_Americana_SP                  : return ProcessadoraMargem.ZetraSoft;
                
                // ConsigFacil group of twelve; ConverterLayoutConsignacaoConsigFacil has specific
                // paths for some of them and gives the rest its default path.
                case LayoutConsignacao.Governo_Maranhao                         : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_JoaoPessoa                    : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Cuiaba                        : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Teresina                      : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_CearaMirim                    : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Caxias                        : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Cabedelo_PB                   : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Recife                        : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Ipatinga_MG                   : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Jaboatao_PE                   : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Natal_RN                      : return ProcessadoraMargem.ConsigFacil;
                case LayoutConsignacao.Prefeitura_Ivinhema_MS                   : return ProcessadoraMargem.ConsigFacil;

                // Three layouts go to CIP_Nuclea: Governo_MatoGrosso, Prefeitura_SaoPaulo and
                // Governo_SaoPaulo.
                case LayoutConsignacao.Governo_MatoGrosso                       : return ProcessadoraMargem.CIP_Nuclea;
                case LayoutConsignacao.Prefeitura_SaoPaulo                      : return ProcessadoraMargem.CIP_Nuclea;
                case LayoutConsignacao.Governo_SaoPaulo                         : return ProcessadoraMargem.CIP_Nuclea;

                // Consignet group of ten layouts, from Prefeitura_Arapongas to
                // Prefeitura_JuizDeFora_MG.
                case LayoutConsignacao.Prefeitura_Arapongas                     : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_BalnearioCamboriu             : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_CampinaGrandeSul_PR           : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_Ariquemes_RO                  : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_Joao_Lisboa_MA                : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_Pradopolis_SP                 : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_Vitoria_de_Santo_Antao_PE     : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_Amarante_Maranhao_MA          : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_Jaragua_do_Sul_SC             : return ProcessadoraMargem.Consignet;
                case LayoutConsignacao.Prefeitura_JuizDeFora_MG                 : return ProcessadoraMargem.Consignet;

                // ConsigLog group of six, mixing city layouts with the IPrev_Santos and
                // Macapa_Previdencia pension layouts.
                case LayoutConsignacao.Prefeitura_DuqueCaxias                   : return ProcessadoraMargem.ConsigLog;
                case LayoutConsignacao.Prefeitura_RioBranco_AC                  : return ProcessadoraMargem.ConsigLog;
                case LayoutConsignacao.Prefeitura_CaldasNovas                   : return ProcessadoraMargem.ConsigLog;
                case LayoutConsignacao.IPrev_Santos                             : return ProcessadoraMargem.ConsigLog;
                case LayoutConsignacao.Prefeitura_Barretos_SP                   : return ProcessadoraMargem.ConsigLog;
                case LayoutConsignacao.Macapa_Previdencia                       : return ProcessadoraMargem.ConsigLog;

                // SafeConsig group of four layouts.
                case LayoutConsignacao.Prefeitura_CamposGoytacazes              : return ProcessadoraMargem.SafeConsig;
                case LayoutConsignacao.Prefeitura_CaboFrio                      : return ProcessadoraMargem.SafeConsig;
                case LayoutConsignacao.Governo_Alagoas                          : return ProcessadoraMargem.SafeConsig;
                case LayoutConsignacao.Prefeitura_Santos_SP                     : return ProcessadoraMargem.SafeConsig;
                
                // ConsigUP group of four, Belo_Jardim_Previdencia included alongside the Belo
                // Jardim city layout.
                case LayoutConsignacao.Prefeitura_Caruaru_PE                    : return ProcessadoraMargem.ConsigUP;
                case LayoutConsignacao.Prefeitura_Pesqueira_PE                  : return ProcessadoraMargem.ConsigUP;
                case LayoutConsignacao.Prefeitura_Belo_Jardim_PE                : return ProcessadoraMargem.ConsigUP;
                case LayoutConsignacao.Belo_Jardim_Previdencia                  : return ProcessadoraMargem.ConsigUP;

                // Single-layout processors follow: Montes Claros, Itu and Oeiras each map to a
                // processor no other layout in this switch uses.
                case LayoutConsignacao.Prefeitura_Montes_Claros_MG              : return ProcessadoraMargem.QuantumWeb;
                
                case LayoutConsignacao.Prefeitura_Itu_SP                        : return ProcessadoraMargem.BMS;
                
                case LayoutConsignacao.Prefeitura_Oeiras_PI                     : return ProcessadoraMargem.LineConsigit;

                // RF1Consig group of four layouts.
                case LayoutConsignacao.Prefeitura_BoaVista                      : return ProcessadoraMargem.RF1Consig;
                case LayoutConsignacao.Prefeitura_Ananindeua_PA                 : return ProcessadoraMargem.RF1Consig;
                case LayoutConsignacao.Prefeitura_Vigia_Nazare_PA               : return ProcessadoraMargem.RF1Consig;
                case LayoutConsignacao.Prefeitura_Caapiranga_AM                 : return ProcessadoraMargem.RF1Consig;

                // Chapeco alone maps to EasyConsig.
                case LayoutConsignacao.Prefeitura_Chapeco_SC                    : return ProcessadoraMargem.EasyConsig;

                // The ZalneVia layout maps to the ProcessadoraMargem member of the same name,
                // value 23.
                case LayoutConsignacao.ZalneVia                              : return ProcessadoraMargem.ZalneVia;

                // Any layout without a case, such as Padrao or Governo_Bahia_SAEB, returns
                // NaoDefinido, so a NaoDefinido result means the layout has no case in this
                // switch.
                default: return ProcessadoraMargem.NaoDefinido;
            }
        }

        /// <summary>
        /// Reads S, R or C through EnumUtil.GetEnumByDefaultValue, which takes the target type and
        /// returns an object. The unboxing cast sits inside the try, so a lookup that throws and a
        /// null result, whose unboxing throws NullReferenceException, both end in NaoDefinido.
        /// </summary>
        public static TipoAverbacaoEmpregador ConverterTipoAverbacaoEmpregador(String pTipoAverbacao) {
            try {
                return (TipoAverbacaoEmpregador)IXTEREN.Util.DML.EnumUtil.GetEnumByDefaultValue(pTipoAverbacao, typeof(TipoAverbacaoEmpregador));
            }
            catch {
                return TipoAverbacaoEmpregador.NaoDefinido;
            }
        }
        /// <summary>
        /// Writes S, R, C, or the empty code for NaoDefinido.
        /// </summary>
        public static String ConverterTipoAverbacaoEmpregador(TipoAverbacaoEmpregador pTipoAverbacao) {
            return (pTipoAverbacao.ToDefaultValue());
        }

        /// <summary>
        /// Casts a stored number to SAASituacaoAverbacao; 0 to 8 are declared.
        /// </summary>
        public static SAASituacaoAverbacao ConverterSaaSituacaoAverbacao(Int32 pSitAverbacao) {
            try {
                return (SAASituacaoAverbacao)pSitAverbacao;
            }
            catch {
                return SAASituacaoAverbacao.Nao_Definido;
            }
        }
        /// <summary>
        /// Returns the declared number, such as 1 for Averbado.
        /// </summary>
        public static Int32 ConverterSaaSituacaoAverbacao(SAASituacaoAverbacao pSitAverbacao) {
            return ((Int32)pSitAverbacao);
        }

        /// <summary>
        /// Maps by explicit comparison: 0 means Averbado and any other number, negative ones
        /// included, means Nao_Averbado, so an unexpected 7 reads as not registered.
        /// </summary>
        public static BPOSituacaoAverbacao ConverterBPOSituacaoAverbacao(Int32 pSitAverbacao)
        {
            if (pSitAverbacao == 0)
                return BPOSituacaoAverbacao.Averbado;
            else
                return BPOSituacaoAverbacao.Nao_Averbado;
        }
        /// <summary>
        /// Reverse of the above: Averbado gives 0 and everything else gives 1. A round trip from 7
        /// therefore ends at 1, not 7; for the two declared members the results equal their enum
        /// numbers.
        /// </summary>
        public static Int32 ConverterBPOSituacaoAverbacao(BPOSituacaoAverbacao pSitAverbacao)
        {
            if (pSitAverbacao == BPOSituacaoAverbacao.Averbado)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Reads APR, REP, PEN or RET through EnumUtil.GetEnumByDefaultValue; a failed lookup, or a
        /// null result that fails to unbox, gives NaoDefinido.
        /// </summary>
        public static TipoAcaoEsteira ConverterTipoAcaoEsteira(String pTipoAcaoEsteira) {
            try {
                return (TipoAcaoEsteira)IXTEREN.Util.DML.EnumUtil.GetEnumByDefaultValue(pTipoAcaoEsteira, typeof(TipoAcaoEsteira));
            }
            catch {
                return TipoAcaoEsteira.NaoDefinido;
            }
        }
        /// <summary>
        /// Writes the three-letter action code, or the empty code for NaoDefinido.
        /// </summary>
        public static String ConverterTipoAcaoEsteira(TipoAcaoEsteira pTipoAcaoEsteira) {
            return (pTipoAcaoEsteira.ToDefaultValue());
        }

        /// <summary>
        /// Decides the pipeline for a product and proposal-type pair. Only CartaoBeneficio together
        /// with CartaoSaqueCompra goes to Compra; every other pair, CartaoBeneficioCompra with
        /// CartaoSaqueCompra included, goes to Cartao.
        /// </summary>
        public static TipoEsteira GetTipoEsteira(TipoProduto pTipoProduto, TipoProposta pTipoProposta)
        {

            try
            {
                // For example CartaoBeneficio with CartaoDeCredito gives Cartao, and
                // CartaoConsignado with CartaoSaqueCompra gives Cartao because the product does
                // not match.
                return (pTipoProduto == TipoProduto.CartaoBeneficio && pTipoProposta == TipoProposta.CartaoSaqueCompra) ? TipoEsteira.Compra : TipoEsteira.Cartao;
            }
            catch
            {
                return TipoEsteira.NaoDefinido;
            }

        }

        /// <summary>
        /// Reads COMPRA or CARTAO through EnumUtil.GetEnumByDefaultValue; any failure gives
        /// NaoDefinido, whose own code is the empty string. It is named Convert rather than
        /// Converter unlike its neighbours, so a search for Converter does not find it.
        /// </summary>
        public static TipoEsteira ConvertTipoEsteira(String pTipoEsteira) {
            try {
                return (TipoEsteira)IXTEREN.Util.DML.EnumUtil.GetEnumByDefaultValue(pTipoEsteira, typeof(TipoEsteira));
            }
            catch {
                return TipoEsteira.NaoDefinido;
            }
        }

        /// <summary>
        /// Reads a pipeline step code such as PROPCAD or RESERVAMARGEM. A failure gives
        /// NaoDefinido, the one ProcessoEsteira member that carries no DefaultValue code.
        /// </summary>
        public static ProcessoEsteira ConverterProcessoEsteira(String pProcesso) {
            try {
                return (ProcessoEsteira)IXTEREN.Util.DML.EnumUtil.GetEnumByDefaultValue(pProcesso, typeof(ProcessoEsteira));
            }
            catch {
                return ProcessoEsteira.NaoDefinido;
            }
        }
        /// <summary>
        /// Writes the step's code from its DefaultValue attribute; NaoDefinido carries none.
        /// </summary>
        public static String ConverterProcessoEsteira(ProcessoEsteira pProcesso) {
            return (pProcesso.ToDefaultValue());
        }

        /// <summary>
        /// Returns the step's label through ToDescricao, not the ToDescription used elsewhere in
        /// this class. Many labels begin with a {0} placeholder, and this method passes no argument
        /// for it.
        /// </summary>
        public static String ConverterDescricaoProcessoEsteira(ProcessoEsteira pProcesso) {
            return pProcesso.ToDescricao();
        }
        
        /// <summary>
        /// Reads an action code into TipoAcaoProcessoEsteira, an enum nested in the base
        /// IXTEREN.Padrao.DML.Tipos. A failed lookup gives AprovarAutomatico, so an unreadable code
        /// comes back as that action.
        /// </summary>
        public static Padrao.DML.Tipos.TipoAcaoProcessoEsteira ConverterTipoAcaoProcessoEsteira(String pTipo) {
            try {
                return (Padrao.DML.Tipos.TipoAcaoProcessoEsteira)IXTEREN.Util.DML.EnumUtil.GetEnumByDefaultValue(pTipo, typeof(Padrao.DML.Tipos.TipoAcaoProcessoEsteira));
            }
            catch {
                return Padrao.DML.Tipos.TipoAcaoProcessoEsteira.AprovarAutomatico;
            }
        }
        /// <summary>
        /// Writes the action's code via ToDefaultValue.
        /// </summary>
        public static String ConverterTipoAcaoProcessoEsteira(Padrao.DML.Tipos.TipoAcaoProcessoEsteira pTipo) {
            return (pTipo.ToDefaultValue());
        }

        /// <summary>
        /// The enum-to-number direction; results for declared members run from 1 to 4.
        /// </summary>
        public static int ConverterTipoQuantidadeDeOperacoes(TipoQuantidadeDeOperacoes pTipo)
        {
            return (int)pTipo;
        }

        /// <summary>
        /// Casts a stored number; TipoQuantidadeDeOperacoes has no zero member, so a stored 0 comes
        /// back as an unnamed value.
        /// </summary>
        public static TipoQuantidadeDeOperacoes ConverterTipoQuantidadeDeOperacoes(int pTipo)
        {
            try {
                return ((TipoQuantidadeDeOperacoes)pTipo);
            }
            catch {
                return TipoQuantidadeDeOperacoes.CPF;
            }
        }

        /// <summary>
        /// Reads a simulation source code such as IXTEREN, KDB or PK2. A failure gives BPO, value
        /// 2, not the zero member LanlaLor.
        /// </summary>
        public static TipoCalculoSimulacao ConverterTipoCalculoSimulacao(String pTipoCalculo) {
            try {
                return (TipoCalculoSimulacao)IXTEREN.Util.DML.EnumUtil.GetEnumByDefaultValue(pTipoCalculo, typeof(TipoCalculoSimulacao));
            }
            catch {
                return TipoCalculoSimulacao.BPO;
            }
        }
        /// <summary>
        /// Writes the code; LanlaLor is written as IXTEREN, ValviVex as KDB and MIDAZO2 as BM2,
        /// none of which repeats the member name.
        /// </summary>
        public static String ConverterTipoCalculoSimulacao(TipoCalculoSimulacao pTipoCalculo) {
            return (pTipoCalculo.ToDefaultValue());
        }

        /// <summary>
        /// Checks the number against the declared members before casting, so 0 gives Isento, 1
        /// gives Decreto2219, and 2 or -1 give Isento.
        /// </summary>
        public static TipoIOC ConverterTipoIOC(Int32 pTipoIOC) {
            if (Enum.IsDefined(typeof(TipoIOC), pTipoIOC))
                return (TipoIOC)pTipoIOC;

            return TipoIOC.Isento;
        }
        /// <summary>
        /// Returns 0 or 1 for the declared members.
        /// </summary>
        public static Int32 ConverterTipoIOC(TipoIOC pTipoIOC) {
            return ((int)pTipoIOC);
        }

        /// <summary>
        /// Reads a digit code from "0" to "3"; a failure gives Padrao, whose code is "0".
        /// </summary>
        public static TipoCalculoConvenio ConverterTipoCalculoConvenio(String pTipoCalculoConvenio) {
            try {
                return (TipoCalculoConvenio)IXTEREN.Util.DML.EnumUtil.GetEnumByDefaultValue(pTipoCalculoConvenio, typeof(TipoCalculoConvenio));
            }
            catch {
                return TipoCalculoConvenio.Padrao;
            }
        }
        /// <summary>
        /// Writes "0", "1", "2" or "3", the digit equal to the member's number.
        /// </summary>
        public static String ConverterTipoCalculoConvenio(TipoCalculoConvenio pTipoCalculoConvenio) {
            return (pTipoCalculoConvenio.ToDefaultValue());
        }

        /// <summary>
        /// Returns all four calculation kinds in declared order, as a new list each call, so
        /// callers can change it without affecting later calls.
        /// </summary>
        public static List<TipoCalculoConvenio> ObterTiposCalculoConvenio()
        {
            return new List<TipoCalculoConvenio>() { TipoCalculoConvenio.Padrao, TipoCalculoConvenio.Split, TipoCalculoConvenio.CCCB, TipoCalculoConvenio.Agio };
        }
        /// <summary>
        /// Builds the code with an explicit chain, not from DefaultValue. NaoDefinido gives "N",
        /// which is not its DefaultValue.
        /// </summary>
        public static String ConverterTipoAutenticacaoFormalizacao(TipoAutenticacaoFormalizacao pEnum) {
            // Starting from "N" means NaoDefinido and any undeclared value both give "N"; reading
            // "N" back through the string overload below gives NaoDefinido, so those round-trip.
            string vRetorno = "N";
            // The codes in this chain equal the DefaultValue attributes declared on the eight
            // members from Padrao to MultiAutenticacao.
            if (pEnum == TipoAutenticacaoFormalizacao.Token) vRetorno = "TOKEN";
            else if (pEnum == TipoAutenticacaoFormalizacao.Padrao) vRetorno = "PADRAO";
            else if (pEnum == TipoAutenticacaoFormalizacao.QiSign) vRetorno = "QISIGN";
            else if (pEnum == TipoAutenticacaoFormalizacao.Unico_Message) vRetorno = "UNICO_MESSAGE";
            else if (pEnum == TipoAutenticacaoFormalizacao.Unico_IdDocSign) vRetorno = "UNICO_IDDOCSIGN";
            else if (pEnum == TipoAutenticacaoFormalizacao.Unico_IdTokenSign) vRetorno = "UNICO_IDTOKENSIGN";
            else if (pEnum == TipoAutenticacaoFormalizacao.D4Sign) vRetorno = "D4SIGN";
            else if (pEnum == TipoAutenticacaoFormalizacao.MultiAutenticacao) vRetorno = "MULTIAUTENTICACAO";
            return vRetorno;
        }

        /// <summary>
        /// Exact, case-sensitive match. Any unknown or null text gives NaoDefinido.
        /// </summary>
        public static TipoAutenticacaoFormalizacao ConverterTipoAutenticacaoFormalizacao(string pTipo)
        {
            // NaoDefinido's declared code NAODEFINIDO has no branch here either, so it also yields
            // NaoDefinido, by the starting value rather than by a match.
            TipoAutenticacaoFormalizacao vRetorno = TipoAutenticacaoFormalizacao.NaoDefinido;
            // Each comparison is a string equality test, which returns false for null without
            // throwing, so null needs no separate check.
            if (pTipo == "TOKEN") vRetorno = TipoAutenticacaoFormalizacao.Token;
            else if (pTipo == "PADRAO") vRetorno = TipoAutenticacaoFormalizacao.Padrao;
            else if (pTipo == "QISIGN") vRetorno = TipoAutenticacaoFormalizacao.QiSign;
            else if (pTipo == "UNICO_MESSAGE") vRetorno = TipoAutenticacaoFormalizacao.Unico_Message;
            else if (pTipo == "UNICO_IDDOCSIGN") vRetorno = TipoAutenticacaoFormalizacao.Unico_IdDocSign;
            else if (pTipo == "UNICO_IDTOKENSIGN") vRetorno = TipoAutenticacaoFormalizacao.Unico_IdTokenSign;
            else if (pTipo == "D4SIGN") vRetorno = TipoAutenticacaoFormalizacao.D4Sign;
            else if (pTipo == "MULTIAUTENTICACAO") vRetorno = TipoAutenticacaoFormalizacao.MultiAutenticacao;
            return vRetorno;
        }

        /// <summary>
        /// The numbers follow the 0 and 1 that ConverterBPOSituacaoAverbacao writes, so a plain
        /// cast and that converter agree for the two declared members.
        /// </summary>
        public enum BPOSituacaoAverbacao
        {
            Averbado = 0,
            Nao_Averbado = 1,
        }

        /// <summary>
        /// Each layout carries a Description shown by ConverterDescricaoLayoutConsignacao and a
        /// DefaultValue code read and written by the ConverterLayoutConsignacao pair; many also
        /// carry ProcessadoraMargemVinculada. The numbers are explicit and not contiguous, and
        /// ConverterConvenioLayoutConsignacao outputs them as text, so changing a member's number
        /// changes what that converter returns.
        /// </summary>
        public enum LayoutConsignacao
        {
            /// <summary>
            /// Padrao is the zero member and the result of ConverterLayoutConsignacao for a
            /// not-found code; its code PADR is also the writer's fallback.
            /// </summary>
            [Description("Padrão")]
            [DefaultValue("PADR")]
            Padrao = 0,
            [Description("Gov Bahia SAEB")]
            [DefaultValue("GOVBASAEB")]
            Governo_Bahia_SAEB = 1,
            [Description("Gov Bahia SUPREV")]
            [DefaultValue("GOVBASUPR")]
            Governo_Bahia_SUPREV = 2,
            /// <summary>
            /// The ProcessadoraMargemVinculada attribute records a processor on the member itself;
            /// ObterProcessadoraMargem decides separately from its own switch.
            /// </summary>
            [Description("Gov Goiás")]
            [DefaultValue("GOVGO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Governo_Goias = 3,
            [Description("Gov Maranhão")]
            [DefaultValue("GOVMA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Governo_Maranhao = 4,
            [Description("Pref Maceio - AL")]
            [DefaultValue("PREFMACEIO")]
            Prefeitura_Maceio = 5,
            [Description("Pref Gov Valadares SAAE")]
            [DefaultValue("GOVVALSAAE")]
            Governador_Valadares_SAAE = 6,
            [Description("Pref Governador Valadares")]
            [DefaultValue("PREFGOVVAL")]
            Prefeitura_Governador_Valadares = 7,
            [Description("Defensoria Publica Maranhão")]
            [DefaultValue("DEFPUBMAR")]
            Defensoria_Publica_Maranhao = 8,
            [Description("Pref Paranavaí")]
            [DefaultValue("PREFPRVAI")]
            Prefeitura_Paranavai = 9,
            [Description("Pref Pelotas - RS")]
            [DefaultValue("PREFPELOT")]
            Prefeitura_Pelotas = 10,
            [Description("Pref Boa Vista - RR")]
            [DefaultValue("PREFBOAVIS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.RF1Consig)]
            Prefeitura_BoaVista = 11,
            [Description("Gov Paraíba")]
            [DefaultValue("GOVPB")]
            Governo_Paraiba = 12,
            [Description("Pref Manaus - AM")]
            [DefaultValue("PREFMANAUS")]
            Prefeitura_Manaus = 13,
            [Description("Pref João Pessoa - PB")]
            [DefaultValue("PREFJPESS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_JoaoPessoa = 14,
            [Description("Pref Guarujá - SP")]
            [DefaultValue("PREFGUARUJ")]
            Prefeitura_Guaruja = 15,
            [Description("Aeronáutica")]
            [DefaultValue("AERONAUTIC")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Aeronautica = 16,
            [Description("Pref Uberaba - MG")]
            [DefaultValue("PREFUBERAB")]
            Prefeitura_Uberaba = 17,
            [Description("Gov Amazonas")]
            [DefaultValue("GOVAM")]
            Governo_Amazonas = 18,
            [Description("Pref Manacapuru - AM")]
            [DefaultValue("PREFMANAC")]
            Prefeitura_Manacapuru = 19,
            [Description("Marinha")]
            [DefaultValue("MARINHA")]
            Marinha = 20,
            [Description("SIAPE - BPO")]
            [DefaultValue("SIAPEBPO")]
            Siape_BPO = 21,
            [Description("TJ Bahia")]
            [DefaultValue("TJBAHIA")]
            TJ_Bahia = 22,
            [Description("Gov Paraná")]
            [DefaultValue("GOVPR")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Governo_Parana = 23,
            [Description("Gov Santa Catarina")]
            [DefaultValue("GOVSC")]
            Governo_SantaCatarina = 24,
            [Description("Exercito - BPO")]
            [DefaultValue("EXERCBPO")]
            Exercito_BPO = 25,
            [Description("Gov Mato Grosso do Sul")]
            [DefaultValue("GOVMS")]
            Governo_MatoGrossoDoSul = 26,
            [Description("Pref Campo Grande - MS")]
            [DefaultValue("PREFCAMPOGRD")]
            Prefeitura_CampoGrande = 27,
            [Description("Pref Campinas - SP")]
            [DefaultValue("PREFCAMPI")]
            Prefeitura_Campinas = 28,
            [Description("CAMPREV")]
            [DefaultValue("CAMPREV")]
            CAMPREV = 29,
            [Description("Gov Mato Grosso - MT")]
            [DefaultValue("GOVMT")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.CIP_Nuclea)]
            Governo_MatoGrosso = 30,
            [Description("UNICAMP")]
            [DefaultValue("UNICAMP")]
            Unicamp = 31,
            [Description("Pref São Paulo - SP")]
            [DefaultValue("PREFSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.CIP_Nuclea)]
            Prefeitura_SaoPaulo = 32,
            [Description("SEFAZ - São Paulo - SP")]
            [DefaultValue("SEFAZSP")]
            SEFAZ_SaoPaulo = 33,
            [Description("TJ - São Paulo - SP")]
            [DefaultValue("TJSP")]
            TJ_SaoPaulo = 34,
            [Description("Gov Minas Gerais")]
            [DefaultValue("GOVMG")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigWeb)]
            Governo_Minas_Gerais = 35,
            /// <summary>
            /// Numbers jump from 35 to 38 here, so 36 and 37 have no member and a cast of either
            /// yields an unnamed value.
            /// </summary>
            [Description("FGTS")]
            [DefaultValue("FGTS")]
            FGTS = 38,
            [Description("MG - Corpo de Bombeiros")]
            [DefaultValue("CBMMG")]
            CorpoBombeiros_Militar_MG = 39,
            [Description("MG - Polícia Militar")]
            [DefaultValue("PMMG")]
            Policia_Militar_MG = 40,
            [Description("MG - Inst Prev Servidores")]
            [DefaultValue("IPSMG")]
            Instituto_Previdencia_Servidores_MG = 41,
            [Description("MG - Defensoria Publica")]
            [DefaultValue("DPMG")]
            Defensoria_Publica_MG = 42,
            [Description("MG - Inst Prev Militares")]
            [DefaultValue("IPMMG")]
            Instituto_Previdencia_Militares_MG = 43,
            [Description("IMPCG")]
            [DefaultValue("IMPCG")]
            IMPCG = 44,
            [Description("SPPREV")]
            [DefaultValue("SPPREV")]
            SPPREV = 45,
            [Description("IPREM")]
            [DefaultValue("IPREM")]
            IPREM = 46,
            [Description("Pref Apresentação")]
            [DefaultValue("PREFAPRESENT")]
            Prefeitura_Apresentacao = 47,
            [Description("PMSP")]
            [DefaultValue("PMSP")]
            PMSP = 48,
            [Description("Metro - SP")]
            [DefaultValue("METROSP")]
            Metro_SaoPaulo = 49,
            [Description("ITAMBE")]
            [DefaultValue("ITAMBE")]
            ITAMBE = 50,
            [Description("Gov Pernambuco")]
            [DefaultValue("GOPE")]
            Governo_Pernambuco = 51,
            [Description("PMESP")]
            [DefaultValue("PMESP")]
            PMESP = 52,
            /// <summary>
            /// Numbers jump from 52 to 54, then to 60 and 66 below; none of these gaps is filled by
            /// a later member.
            /// </summary>
            [Description("Pref Duque de Caxias - RJ")]
            [DefaultValue("PREFDUQCAXIAS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            Prefeitura_DuqueCaxias = 54,
            [Description("Pref Barra Mansa - RJ")]
            [DefaultValue("PREFBARRAMANSA")]
            Prefeitura_BarraMansa = 60,
            [Description("Pref Guarulhos - SP")]
            [DefaultValue("PREFGUARULHOS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_Guarulhos = 66,
            [Description("Gov Tocantins - Progressão")]
            [DefaultValue("GOVTO_PROGRESS")]
            Governo_Tocantins_Progressao = 67,
            [Description("SEFAZ - Comissionados - São Paulo - SP")]
            [DefaultValue("SEFAZCMSP")]
            SEFAZ_Comissionados_SaoPaulo = 77,
            [Description("Duque de Caxias - Inst Prev")]
            [DefaultValue("IPMDC")]
            Instituto_Previdencia_DuqueCaxias = 78,
            [Description("Barra Mansa - Inst Prev")]
            [DefaultValue("IPMBM")]
            Instituto_Previdencia_Barra_Mansa = 84,
            [Description("Assembleia Legislativa do Maranhão - ALEMA")]
            [DefaultValue("ALEMA")]
            Assembleia_Legislativa_do_Maranhao_ALEMA = 85,
            [Description("Pref Cuiabá - MT")]
            [DefaultValue("PREFCUIABA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Cuiaba = 86,
            [Description("Cuiabá Previdência")]
            [DefaultValue("CUIABAPREV")]
            Cuiaba_Previdencia = 87,
            [Description("Pref Sorocaba - SP")]
            [DefaultValue("PREFSOROCABA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_Sorocaba = 88,
            [Description("SAAE")]
            [DefaultValue("SAAE")]
            SAAE = 89,
            [Description("Gov Tocantins")]
            [DefaultValue("GOVTO")]
            Governo_Tocantins = 105,
            [Description("Gov São Paulo")]
            [DefaultValue("GOVSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.CIP_Nuclea)]
            Governo_SaoPaulo = 106,
            [Description("Pref Curitiba - PR")]
            [DefaultValue("PREFCURITIBA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Curitiba = 107,
            [Description("Pref Palmas - TO")]
            [DefaultValue("PREFPALMAS")]
            Prefeitura_Palmas = 108,
            [Description("Exército - SAA")]
            [DefaultValue("EXER")]
            Exercito_SAA = 109,
            [Description("SIAPE - SAA")]
            [DefaultValue("SIAP")]
            Siape_SAA = 110,
            [Description("Gov Rio Grande do Norte")]
            [DefaultValue("GOVRN")]
            Governo_RioGrandeDoNorte = 111,
            [Description("INSS")]
            [DefaultValue("INSS")]
            INSS = 112,
            [Description("Pref Juriti - PA")]
            [DefaultValue("PREFJURITI")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Juriti = 113,
            [Description("Pref Cajamar - SP")]
            [DefaultValue("PREFCAJAMAR")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Cajamar = 114,
            [Description("Pref Teresina - PI")]
            [DefaultValue("PREFTERESINA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.CotarSistemas)]
            Prefeitura_Teresina = 115,
            [Description("Pref Ceará Mirim - RN")]
            [DefaultValue("PREFCEARAMIRIM")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_CearaMirim = 116,
            [Description("Pref Portel - PA")]
            [DefaultValue("PREFPORTEL")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Portel = 117,
            [Description("Pref Campos dos Goytacazes - RJ")]
            [DefaultValue("PREFGOYTACAZES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.SafeConsig)]
            Prefeitura_CamposGoytacazes = 118,
            [Description("Pref Caxias - MA")]
            [DefaultValue("PREFCAXIAS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Caxias = 119,
            [Description("Pref Foz do Iguaçu - PR")]
            [DefaultValue("PREFFOZIGUACU")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Foz_Iguacu = 120,
            [Description("Pref Louveira - SP")]
            [DefaultValue("PREFLOUVEIRA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Louveira = 121,
            [Description("Pref Óbidos - PA")]
            [DefaultValue("PREFOBIDOS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Obidos = 122,
            [Description("Pref Abaetetuba - PA")]
            [DefaultValue("PREFABAETETUBA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Abaetetuba = 123,
            [Description("Pref Belo Horizonte - MG")]
            [DefaultValue("PREFBELOHORIZ")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_BeloHorizonte = 124,
            [Description("Pref Cabo Frio - RJ")]
            [DefaultValue("PREFCABOFRIO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.SafeConsig)]
            Prefeitura_CaboFrio = 125,
            [Description("Pref Itapecerica da Serra - SP")]
            [DefaultValue("PREFITAPECSERRA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_ItapecericaDaSerra = 126,
            [Description("Pref Arapongas - PR")]
            [DefaultValue("PREFARAPONGAS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Arapongas = 127,
            [Description("Pref Rio de Janeiro - RJ")]
            [DefaultValue("PREFRIOJANEIRO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_RioDeJaneiro = 128,
            [Description("Pref Balneário Camboriú - SC")]
            [DefaultValue("PREFBALCAMBORIU")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_BalnearioCamboriu = 129,
            /// <summary>
            /// Governo_Goias_Arquivo is a separate layout from Governo_Goias, with code GOVGO2 and
            /// a file-based processor; Governo_Goias_BluePay further down uses GOVGO3.
            /// </summary>
            [Description("Gov Goiás - Arquivo")]
            [DefaultValue("GOVGO2")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Governo_Goias_Arquivo = 130,
            [Description("Pref Cariacica - ES")]
            [DefaultValue("PREFCARIACICA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Cariacica_ES = 131,
            [Description("Pref Serra - ES")]
            [DefaultValue("PREFSERRA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Serra_ES = 132,
            [Description("Pref Cabedelo - PB")]
            [DefaultValue("PREFCABEDELO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Cabedelo_PB = 133,
            [Description("Pref São Bernardo do Campo - SP")]
            [DefaultValue("PREFSBCSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_SaoBernardoDoCampo_SP = 134,
            [Description("Tribunal Regional do Trabalho - TRT")]
            [DefaultValue("TRT")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Tribunal_Regional_Do_Trabalho = 135,
            [Description("Pref Nova Lima - MG")]
            [DefaultValue("PREFNOVALIMA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_NovaLima_MG = 136,
            [Description("Gov Espírito Santo")]
            [DefaultValue("GOVES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Governo_Espirito_Santo = 137,
            [Description("Pref Hortolândia - SP")]
            [DefaultValue("PREFHORTOLANDIA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_Hortolandia_SP = 138,
            [Description("Pref Campina Grande do Sul - PR")]
            [DefaultValue("PREFCAMPGRASUL")]
            Prefeitura_CampinaGrandeSul_PR = 139,
            [Description("Pref Porto Velho - RO")]
            [DefaultValue("PREFPORTOVELHO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_PortoVelho_RO = 140,
            [Description("Pref Piauí - PI")]
            [DefaultValue("PREFPIAUIPI")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Piaui_PI = 141,
            [Description("Pref Mauá - SP")]
            [DefaultValue("PREFMAUA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Maua_SP = 142,
            [Description("Pref Linhares - ES")]
            [DefaultValue("PREFLINHARES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Linhares_ES = 143,
            /// <summary>
            /// SolsaFen is both a layout, 144 here, and a ProcessadoraMargem member, 8 there; the
            /// two numbers are unrelated.
            /// </summary>
            [Description("SolsaFen")]
            [DefaultValue("SOLSAFEN")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.SolsaFen)]
            SolsaFen = 144,
            [Description("Gov Alagoas")]
            [DefaultValue("GOVAL")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.SafeConsig)]
            Governo_Alagoas = 146,
            [Description("Pref Recife - PE")]
            [DefaultValue("PREFRECIFE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Recife = 147,
            [Description("Siape")]
            [DefaultValue("SIAPE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Serpro)]
            Siape = 148,
            [Description("Comlurb Pref Rio de Janeiro - RJ")]
            [DefaultValue("COMLURB_PREFRIO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Comlurb_Prefeitura_Rio_de_Janeiro = 149,
            [Description("Pref Ipatinga - MG")]
            [DefaultValue("PREFIPATINGA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Ipatinga_MG = 150,
            [Description("Pref Rio Branco - AC")]
            [DefaultValue("PREFRIOBRANCO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            Prefeitura_RioBranco_AC = 151,
            [Description("Pref Santos - SP")]
            [DefaultValue("PREFSANTOS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            Prefeitura_Santos_SP = 152,
            /// <summary>
            /// Siape_Peak's code "SIAPE - PEAK" contains spaces and a hyphen, unlike the other
            /// layout codes, which are single words.
            /// </summary>
            [Description("Siape - PEAK")]
            [DefaultValue("SIAPE - PEAK")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Peak_Serpro)]
            Siape_Peak = 153,
            [Description("Digimais")]
            [DefaultValue("DIGIMAIS")]
            Digimais = 154,
            [Description("Gov Distrito Federal")]
            [DefaultValue("GOVDF")]
            Governo_DistritoFederal_DF = 155,
            [Description("Gov Pará")]
            [DefaultValue("GOVPA")]
            Governo_Para = 156,
            [Description("Pref Caldas Novas - GO")]
            [DefaultValue("PREFCALDASNOVAS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            Prefeitura_CaldasNovas = 157,
            [Description("Pref Caruaru - PE")]
            [DefaultValue("PREFCARUARU")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigUP)]
            Prefeitura_Caruaru_PE = 158,
            [Description("Pref de Ribeirão das Neves - MG")]
            [DefaultValue("PREFRIBEIRAONEVES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Ribeirao_das_Neves_MG = 159,
            [Description("Pref de Ananindeua - PA")]
            [DefaultValue("PREFANANINDEUA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.RF1Consig)]
            Prefeitura_Ananindeua_PA = 160,
            [Description("Pref de Teresópolis - RJ")]
            [DefaultValue("PREFTERESOPOLISRJ")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.CotarSistemas)]
            Prefeitura_Teresopolis_RJ = 161,
            [Description("Pref de Paracatu - MG")]
            [DefaultValue("PREFPARACATUMG")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.InfoConsig)]
            Prefeitura_Paracatu_MG = 162,
            [Description("Pref de Piracicaba - SP")]
            [DefaultValue("PREFPIRACICABASP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.InfoConsig)]
            Prefeitura_Piracicaba_SP = 163,
            [Description("Pref de São José dos Campos - SP")]
            [DefaultValue("PREFSAOJOSEDOSCAMPOSSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Smartconsig)]
            Prefeitura_Sao_Jose_Dos_Campos_SP = 164,
            [Description("Pref de São José - SC")]
            [DefaultValue("PREFSAOJOSESC")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.InfoConsig)]
            Prefeitura_Sao_Jose_SC = 165,
            [Description("Pref de Florianópolis - SC")]
            [DefaultValue("PREFFLORIANOPOLISSC")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.InfoConsig)]
            Prefeitura_Florianopolis_SC = 166,
            [Description("São José Previdência")]
            [DefaultValue("SAOJOSEPREV")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.InfoConsig)]
            Sao_Jose_Previdencia = 167,
            [Description("Pref Embu das Artes - SP")]
            [DefaultValue("PREFEMBUARTES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Embu_das_Artes = 168,
            [Description("Amapá Previdência")]
            [DefaultValue("AMAPAPREV")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigAmprev)]
            Amapa_Previdencia = 169,
            [Description("Pref Londrina - PR")]
            [DefaultValue("PREFLONDRINA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Londrina_PR = 170,
            [Description("Pref Jaboatão - PE")]
            [DefaultValue("PREFJABOATAOPE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Jaboatao_PE = 171,
            [Description("Pref Navegantes - SC")]
            [DefaultValue("PREFNAVEGANTESSC")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Navegantes_SC = 172,
            [Description("Gov do Rio de Janeiro - RJ")]
            [DefaultValue("GOVRJ")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Governo_RJ = 173,
            [Description("Pref Vigia de Nazaré - PA")]
            [DefaultValue("PREFVIGIANAZAREPA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.RF1Consig)]
            Prefeitura_Vigia_Nazare_PA = 174,
            [Description("Pref Água de Lindas - GO")]
            [DefaultValue("PREFAGUALINDASGO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.InfoConsig)]
            Prefeitura_Aguas_Lindas_GO = 175,
            [Description("Gov Goiás - BluePay")]
            [DefaultValue("GOVGO3")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Governo_Goias_BluePay = 176,
            /// <summary>
            /// Siape, Siape_BluePay, Siape_BPO, Siape_SAA and Siape_Peak are five separate layouts
            /// with distinct codes.
            /// </summary>
            [Description("Siape - BluePay")]
            [DefaultValue("SIAPEBLUEPAY")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Serpro)]
            Siape_BluePay = 177,
            [Description("Pref Natal - RN")]
            [DefaultValue("PREFNATALRN")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Natal_RN = 178,
            [Description("Pref Sitio de Mato - BA")]
            [DefaultValue("PREFSITIOMATOBA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Sitio_Mato_BA = 179,
            [Description("Pref de Ariquemes - RO")]
            [DefaultValue("PREFARIQUEMESRO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Ariquemes_RO = 180,
            [Description("Pref de São Luis - MA")]
            [DefaultValue("PREFSAOLUISMA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_Sao_Luis_MA = 181,
            [Description("Pref de João Lisboa - MA")]
            [DefaultValue("PREFJOAOLISBOAMA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Joao_Lisboa_MA = 182,
            [Description("Pref de POÁ - SP")]
            [DefaultValue("PREFPOASP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_POA_SP = 183,
            [Description("Pref de Pradópolis - SP")]
            [DefaultValue("PREFPRADOPOLISSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Pradopolis_SP = 184,
            [Description("Pref da Vitoria de Santo Antao - PE")]
            [DefaultValue("PREFVITORIADESANTOANTAOPE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Vitoria_de_Santo_Antao_PE = 185,
            [Description("Pref Três Rios - RJ")]
            [DefaultValue("PREFTRESRIOSRJ")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Tres_Rios_RJ = 186,
            [Description("Pref Montes Claros - MG")]
            [DefaultValue("PREFMONTESCLAROSMG")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.QuantumWeb)]
            Prefeitura_Montes_Claros_MG = 187,
            [Description("IPrev Santos")]
            [DefaultValue("IPREVSANTOS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            IPrev_Santos = 188,
            [Description("Pref Itu - SP")]
            [DefaultValue("PREFITUSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.BMS)]
            Prefeitura_Itu_SP = 189,
            [Description("Pref de Macaé - RJ")]
            [DefaultValue("PREFMACAERJ")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Macae_RJ = 190,
            [Description("Pref de Nova Odessa - SP")]
            [DefaultValue("PREFNVODESSASP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            Prefeitura_Nova_Odessa_SP = 191,
            [Description("Pref de Pesqueira - PE")]
            [DefaultValue("PREFPESQUEIRAPE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigUP)]
            Prefeitura_Pesqueira_PE = 192,
            [Description("Pref de São Gonçalo - RJ")]
            [DefaultValue("PREFSAOGONCALORJ")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_Sao_Goncalo_RJ = 193,
            [Description("Pref de Oeiras - PI")]
            [DefaultValue("PREFOEIRASPI")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.LineConsigit)]
            Prefeitura_Oeiras_PI = 194,
            [Description("Pref de Belo Jardim - PE")]
            [DefaultValue("PREFBELOJARDIMPE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigUP)]
            Prefeitura_Belo_Jardim_PE = 195,
            /// <summary>
            /// Numbers jump from 195 to 199 and then to 201, leaving 196 to 198 and 200 without
            /// members.
            /// </summary>
            [Description("Pref de Barretos - SP")]
            [DefaultValue("PREFBARRETOSSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            Prefeitura_Barretos_SP = 199,
            [Description("Pref Amarante do Maranhão - MA")]
            [DefaultValue("PREFAMARANTEMA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Amarante_Maranhao_MA = 201,
            [Description("Pref Jaraguá do Sul - SC")]
            [DefaultValue("PREFJARAGUASUL")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Jaragua_do_Sul_SC = 202,
            [Description("Pref de Pedro Leopoldo - MG")]
            [DefaultValue("PREFPEDROLEOPMG")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_PedroLeopoldo_MG = 203,
            [Description("Pref de Juiz de Fora - MG")]
            [DefaultValue("PREFJUIZFORAMG")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_JuizDeFora_MG = 204,
            [Description("PREF. de Bragança - SP")]
            [DefaultValue("PREFBRAGANCASP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Braganca_SP = 205,
            [Description("PREF. de Americana - SP")]
            [DefaultValue("PREFAMERICANASP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Americana_SP = 206,
            [Description("Macapa Previdência")]
            [DefaultValue("MACAPAPREV")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigLog)]
            Macapa_Previdencia = 207,
            [Description("Belo Jardim Previdência")]
            [DefaultValue("BELOJARDIMPREV")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigUP)]
            Belo_Jardim_Previdencia = 208,
            [Description("Pref de Caapiranga - AM")]
            [DefaultValue("PREFCAAPIRANGAAM")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.RF1Consig)]
            Prefeitura_Caapiranga_AM = 209,
            [Description("Pref de Chapeco - SC")]
            [DefaultValue("PREFCHAPECOSC")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.EasyConsig)]
            Prefeitura_Chapeco_SC = 210,
            [Description("Pref de Ivinhema - MS")]
            [DefaultValue("PREFIVINHEMAMS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Ivinhema_MS = 211,
            /// <summary>
            /// ZalneVia, 212, is the highest layout number in use; its attribute and its case in
            /// ObterProcessadoraMargem both name the ProcessadoraMargem member of the same name.
            /// </summary>
            [Description("ZalneVia")]
            [DefaultValue("ZALNEVIA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZalneVia)]
            ZalneVia = 212,
        }

        /// <summary>
        /// Members carry no Description or DefaultValue, so only the name and number identify them;
        /// NaoDefinido is the zero value.
        /// </summary>
        public enum MetodosAPI
        {
            NaoDefinido = 0,
            Post = 1,
            Put = 2,
            Patch = 3,
            Delete = 4,
            Get = 5,
        }

        /// <summary>
        /// Read and written by number through ConverterNaturezaOcupacao and shown through
        /// ConverterDescricaoNaturezaOcupacao; every member carries a Description.
        /// </summary>
        public enum NaturezaOcupacao
        {
            [Description("Não definido")]
            NaoDefinido = 0,
            [Description("Assalariado")]
            Assalariado = 1,
            [Description("Autônomo")]
            Autonomo = 2,
            [Description("Profissional Liberal")]
            Profissional_Liberal = 3,
            [Description("Aposentado")]
            Aposentado = 4,
            [Description("Pensionista")]
            Pensionista = 5,
            [Description("Empresario")]
            Empresario = 6,
            [Description("Funcionário Público")]
            Funcionario_Publico = 7,
            [Description("Agricultores/Pecuaristas")]
            Agricultores = 8,
            [Description("Pastor/Padre/Sacerdote")]
            Sacerdote = 9,
            [Description("Capitalista")]
            Capitalista = 10,
            [Description("Temporário")]
            Temporario = 11,
        }

        /// <summary>
        /// ConsigFacil and ZalneVia are the only members with a DefaultValue, so converting other
        /// members to their code does not have a value to return.
        /// </summary>
        public enum ProcessadoraMargem
        {
            /// <summary>
            /// NaoDefinido is what ObterProcessadoraMargem returns for a layout it has no case for.
            /// </summary>
            [Description("NaoDefinido")]
            NaoDefinido = 0,
            [Description("Arquivo")]
            Arquivo = 1,
            [Description("ZetraSoft")]
            ZetraSoft = 2,
            /// <summary>
            /// ConsigFacil's DefaultValue is a service path rather than a short code;
            /// ConverterLayoutConsignacaoConsigFacil builds paths from its own switch and does not
            /// read it.
            /// </summary>
            [Description("ConsigFacil")]
            [DefaultValue("/consigfacil/integrador/integrador-wsdl.php")]
            ConsigFacil = 3,
            [Description("NeoConsig")]
            NeoConsig = 4,
            [Description("CIP_Nuclea")]
            CIP_Nuclea = 5,
            [Description("Consignet")]
            Consignet = 6,
            [Description("SafeConsig")]
            SafeConsig = 7,
            [Description("SolsaFen")]
            SolsaFen = 8,
            [Description("Serpro")]
            Serpro = 9,
            [Description("RF1Consig")]
            RF1Consig = 10,
            [Description("ConsigUP")]
            ConsigUP = 11,
            [Description("ConsigLog")]
            ConsigLog = 12,
            [Description("InfoConsig")]
            InfoConsig = 13,
            [Description("Smartconsig")]
            Smartconsig = 14,
            [Description("CotarSistemas")]
            CotarSistemas = 15,
            [Description("ConsigAmprev")]
            ConsigAmprev = 16,
            [Description("ConsigWeb")]
            ConsigWeb = 17,
            /// <summary>
            /// Peak_Serpro's Description "Peak - Serpro" is the one label in this enum that differs
            /// from the member name.
            /// </summary>
            [Description("Peak - Serpro")]
            Peak_Serpro = 18,
            [Description("QuantumWeb")]
            QuantumWeb = 19,
            [Description("BMS")]
            BMS = 20,
            [Description("LineConsigit")]
            LineConsigit = 21,
            [Description("EasyConsig")]
            EasyConsig = 22,
            [Description("ZalneVia")]
            [DefaultValue("ZalneVia")]
            ZalneVia = 23,
            [Description("Celcoin")]
            Celcoin = 24,
        }

        /// <summary>
        /// Each member except NaoDefinido has a DefaultValue code read by ConverterProcessoEsteira
        /// and a Description label; most also carry the PermiteAlterarProcessamentoEmLote and
        /// PermiteAlterarRetornoDeFluxo markers, and integration steps add IntegracaoAPIVinculado
        /// naming the API they belong to. Numbers are explicit, so the order of declaration does
        /// not matter; the highest in use is 181.
        /// </summary>
        public enum ProcessoEsteira
        {
            /// <summary>
            /// NaoDefinido carries no attributes at all: no code, no label and neither marker.
            /// </summary>
            NaoDefinido = 0,
            /// <summary>
            /// A Description starting with {0} leaves a composite-format slot;
            /// ConverterDescricaoProcessoEsteira passes no argument for it.
            /// </summary>
            [Description("{0} - Visualizar Proposta")]
            [DefaultValue("PROPCAD")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorPropostaCadastro = 1,
            [Description("{0} - Reprovar Proposta")]
            [DefaultValue("PROPREP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorPropostaReprovada = 2,
            /// <summary>
            /// This step carries PermiteAlterarRetornoDeFluxo without
            /// PermiteAlterarProcessamentoEmLote, as do several others such as
            /// LanlaLorPropostaAprovaAutomatico, LanlaLorImpressaoDocumentos and BPO_AnaliseRMC.
            /// </summary>
            [Description("{0} - Dados Cadastrais Cliente")]
            [DefaultValue("DADOSCADASTRAIS")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorClienteDadosCadastrais = 3,
            [Description("{0} - Aprova Proposta")]
            [DefaultValue("APRPROPAUT")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorPropostaAprovaAutomatico = 4,
            [Description("{0} - Aguarda Aprovação Externa")]
            [DefaultValue("AGUARDAAPREXT")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorAguardaAprovacaoExterna = 5,
            [Description("{0} - Validar Alçada Esteira")]
            [DefaultValue("VALIDALCEST")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorValidarAlcadaEsteira = 6,
            [Description("{0} - Recalculo Padrão")]
            [DefaultValue("RECALCPADRAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorRecalculoPadrao = 7,
            [Description("{0} - Integração BackOffice")]
            [DefaultValue("INTEGRABACKOFFICE")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorIntegracaoBackOffice = 8,
            [Description("{0} - Gera Número Contrato")]
            [DefaultValue("GERANROPER")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorGeraNumeroContrato = 9,
            [Description("{0} - Valida Tipo Formalização")]
            [DefaultValue("VALIDATPFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorValidaTipoFormalizacao = 10,
            [Description("{0} - Impressão de Documentos")]
            [DefaultValue("IMPDOC")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorImpressaoDocumentos = 11,
            [Description("{0} - Dados Liberação Proposta")]
            [DefaultValue("PROPDADOSLIB")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorPropostaDadosLiberacao = 12,
            [Description("{0} - Aguarda Remessa CNAB Santander")]
            [DefaultValue("ENVIACNABSTD")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorCNABSantander = 13,
            [Description("{0} - Emitir Cartão")]
            [DefaultValue("BPOEMITIRCARTAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorEmitirCartao = 14,
            [Description("{0} - Formalização")]
            [DefaultValue("FORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorFormalizacao = 15,
            [Description("{0} - Download Formalização")]
            [DefaultValue("DOWNLOADFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorDownloadDocumentoFormalizacao = 16,
            [Description("{0} - Reserva Margem")]
            [DefaultValue("RESERVAMARGEM")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorReservaMargem = 17,
            [Description("{0} - Averbação Automática")]
            [DefaultValue("AVERBACAOAUT")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorAverbacaoAutomatica = 18,
            [Description("{0} - Cancelamento de Averbação")]
            [DefaultValue("CANCELAAVERBACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorCancelaAverbacao = 19,
            [Description("{0} - Consulta BigData")]
            [DefaultValue("BIGDATA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorBureauBigData = 20,
            [Description("{0} - Anexar Documentos")]
            [DefaultValue("ANEXARDOCS")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorAnexarDocumentos = 21,
            [Description("{0} - Análise RMC")]
            [DefaultValue("BKSANALISERMC")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorAnaliseRMC = 22,
            /// <summary>
            /// Steps tied to one integration, like this BPO one, have fixed labels with no {0}
            /// slot.
            /// </summary>
            [Description("BPO - Notifica Entrega Cartão")]
            [DefaultValue("BPOENTRCART")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPONotificaEntregaCartao = 23,
            [Description("BPO - Averbação RMC")]
            [DefaultValue("AVERBACAORMC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_AverbacaoRMC = 24,
            [Description("BPO - Análise RMC")]
            [DefaultValue("ANALISERMC")]
            [PermiteAlterarRetornoDeFluxo]
            BPO_AnaliseRMC = 25,
            [Description("BPO - Exclusão RMC")]
            [DefaultValue("EXCLUSAORMC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_ExclusaoRMC = 26,
            [Description("BPO - Inclusão Formalização Digital")]
            [DefaultValue("BPOINCFORMDIG")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_InclusaoFormalizacaoDigital = 27,
            [Description("BPO - Notifica Digital")]
            [DefaultValue("BPONOTIFDIG")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_NotificaDigital = 28,
            [Description("SIAPE - Averbação")]
            [DefaultValue("SIAPEAVERBACAO")]
            [PermiteAlterarRetornoDeFluxo]
            SIAPE_Averbacao = 29,
            [Description("WS Função - Inclusão de Proposta")]
            [DefaultValue("CADBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoCadastroProposta = 30,
            [Description("WS Função - Aciona Esteira")]
            [DefaultValue("APRBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoAcionaEsteira = 31,
            [Description("WS Função - Reprova Proposta")]
            [DefaultValue("REPBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoReprovaEsteira = 32,
            [Description("WS Função - Anexar Documentos")]
            [DefaultValue("GEDBCOMAXIMA")]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoAnexarDocumentos = 33,
            [Description("WS Função - Consultar Proposta")]
            [DefaultValue("CNSPROPBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoConsultaProposta = 34,
            [Description("Máxima Card - Inclusão de Cartão")]
            [DefaultValue("MAXCARDINCCARTAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MaximaCard_InclusaoCartao = 35,
            [Description("Aut Máxima - Consultar Limite Saque Cartão")]
            [DefaultValue("MAXAUTCNSLIMCART")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MaximaAutorizador_ConsultaLimiteSaqueCartao = 36,
            [Description("Máxima Consignado - Inclusão de Cartão")]
            [DefaultValue("MAXCONSIGINCCARTAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MaximaConsignado_InclusaoCartao = 37,
            [Description("KapMug - Inclusão de Proposta")]
            [DefaultValue("KAPMUGINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            KapMugInclusaoProposta = 38,
            [Description("KapMug V2 - Inclusão de Proposta")]
            [DefaultValue("KAPMUGINCPROPV2")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            KapMugInclusaoPropostaV2 = 39,
            [Description("Lecca - Inclusão de Proposta")]
            [DefaultValue("LECCAINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LeccaInclusaoProposta = 40,
            [Description("CERQ - Registro CCB")]
            [DefaultValue("CERQINCCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CERQ_RegistroCCB = 41,
            [Description("KDB - Api Formalização")]
            [DefaultValue("KDBAPIFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_APIFormalizacao = 42,
            [Description("KDB - Análise RMC")]
            [DefaultValue("KDBANALISERMC")]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AnaliseRMC = 43,
            [Description("KDB - Criar Conta")]
            [DefaultValue("KDBCRIARCONTA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_CriarConta = 44,
            /// <summary>
            /// This step and ValviVex_ProposalFinalizeMIDAZO carry
            /// PermiteAlterarProcessamentoEmLote without PermiteAlterarRetornoDeFluxo;
            /// CartosAutorizaPagamento, QiTech_AutorizarPagamento and MonBank_CancelarProposta do
            /// the same.
            /// </summary>
            [Description("KDB - Criar Proposta MIDAZO")]
            [DefaultValue("KDBCRIARCONTABMP")]
            [PermiteAlterarProcessamentoEmLote]
            ValviVex_CriarPropostaMIDAZO = 45,
            [Description("KDB - Pagamento MIDAZO")]
            [DefaultValue("KDBFINALIZEBMP")]
            [PermiteAlterarProcessamentoEmLote]
            ValviVex_ProposalFinalizeMIDAZO = 46,
            [Description("KDB - Cancelar CCB MIDAZO")]
            [DefaultValue("KDBCANCCCBBMP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_CancelarPropostaMIDAZO = 47,
            [Description("KDB - Atualizar Dados Bancários MIDAZO")]
            [DefaultValue("KDBATUBANCBMP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AtualizarDadosBancariosMIDAZO = 48,
            [Description("KDB - Notificar Pagamento")]
            [DefaultValue("KDBNOTIFPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_NotificarPagamentoKDB = 49,
            [Description("KDB - Notificar Cancelamento")]
            [DefaultValue("KDBNOTIFCANC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_NotificarCancelamentoKDB = 50,
            [Description("KDB - Valida Liberação Pagamento")]
            [DefaultValue("KDBCONSULTAPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ValidaPagamentoProposta = 51,
            [Description("KDB - Atualiza Cadastro WS")]
            [DefaultValue("KDBATUCADWS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AtualizaCadastroWS = 52,
            [Description("KDB - Adicionar Conta Bancária WS")]
            [DefaultValue("KDBADCONTAWS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ContaAdicionaWS = 53,
            [Description("KDB - Informa Nosso Número PWA")]
            [DefaultValue("KDBAPINSSNRPWA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_InformaNossoNumeroPWA = 54,
            [Description("KDB - Atualizar Limite")]
            [DefaultValue("KDBATUALIMITE")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AtualizarLimiteConta = 55,
            [Description("KDB - Validar Proposta INSS")]
            [DefaultValue("KDBVALIDAINSS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ValidarPropostaINSS = 56,
            /// <summary>
            /// The two markers appear in swapped order here; the order of attribute declarations
            /// does not change which attributes a member has.
            /// </summary>
            [Description("MIDAZO - Inclusão de Proposta")]
            [DefaultValue("BMPINCPROP")]
            [PermiteAlterarRetornoDeFluxo]
            [PermiteAlterarProcessamentoEmLote]
            MIDAZO_CriarProposta = 57,
            [Description("MIDAZO - Solicitar Assinatura")]
            [DefaultValue("BMPASSCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_SolicitarAssinatura = 58,
            [Description("MIDAZO - Solicitar Pagamento")]
            [DefaultValue("BMPPGTOPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_SolicitarPagamentoProposta = 59,
            [Description("MIDAZO - Atualizar Conta Pagamento")]
            [DefaultValue("BMPATUCTPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_AtualizarContaPagamento = 60,
            [Description("MIDAZO - Cancelar Proposta")]
            [DefaultValue("BMPCANCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_CancelarProposta = 61,
            [Description("MIDAZO - Incluir Documento")]
            [DefaultValue("BMPINCDOC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_IncluirDocumento = 62,
            [Description("MIDAZO - Finalizar Proposta")]
            [DefaultValue("BMPFINPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_FinalizarProposta = 63,
            [Description("MIDAZO - Consultar Proposta")]
            [DefaultValue("BMPCNSPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_ConsultarProposta = 64,
            [Description("AutBank - Transfer TED")]
            [DefaultValue("AUTBANKTRANSFER")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            AutBank_Transfer = 65,
            [Description("AutBank - WebHook Transfer TED")]
            [DefaultValue("AUTBANKWHOOKTRANSFER")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            AutBank_WebHookTransfer = 66,
            [Description("Cartos - Incluir Proposta")]
            [DefaultValue("CARTOSINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CartosIncluirProposta = 67,
            [Description("Cartos - Download Formalizacao")]
            [DefaultValue("CARTOSFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CartosDownloadFormalizacao = 68,
            [Description("Cartos - Autoriza Pagamento")]
            [DefaultValue("CARTOSPGTOPROP")]
            [PermiteAlterarProcessamentoEmLote]
            CartosAutorizaPagamento = 69,
            [Description("Cartos - Reprova Proposta")]
            [DefaultValue("CARTOSCANCELPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CartosCancelaProposta = 70,
            /// <summary>
            /// IntegracaoAPIVinculado takes an array of IXTEREN.Clientes.IntegracaoAPI values;
            /// every member that uses it in this enum lists exactly one.
            /// </summary>
            [Description("UY3 - Incluir Proposta")]
            [DefaultValue("UY3INCPROP")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.UY3 })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_IncluirProposta = 71,
            [Description("UY3 - Aprovar Proposta")]
            [DefaultValue("UY3APRPROP")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.UY3 })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_AprovarProposta = 72,
            [Description("UY3 - Gerar CCB")]
            [DefaultValue("UY3GERARCCB")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.UY3 })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_GerarCCB = 73,
            [Description("UY3 - Enviar PDF Assinado")]
            [DefaultValue("UY3ASSCCB")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.UY3 })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_EnviarPDFAssinado = 74,
            [Description("UY3 - Download Documentos")]
            [DefaultValue("UY3DOWNDOCS")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.UY3 })]
            [PermiteAlterarRetornoDeFluxo]
            UY3_DownloadDocumentos = 75,
            [Description("KDB - Bloquear Conta")]
            [DefaultValue("KDBBLOQCONTA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_BloquearConta = 76,
            [Description("KDB - Desbloquear Conta")]
            [DefaultValue("KDBDESBLOQCONTA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_DesbloquearConta = 77,
            [Description("KDB - Habilitar KMargem")]
            [DefaultValue("KDBHABKMARGEM")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_HabilitarKMARGEM = 78,
            [Description("KDB - Desabilitar KMargem")]
            [DefaultValue("KDBDESABKMARGEM")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_DesabilitarKMARGEM = 79,
            [Description("KDB - Forçar Limite Conta")]
            [DefaultValue("KDBFORCARLIMITE")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ForcarLimite = 80,
            [Description("CDCBank - Incluir Proposta")]
            [DefaultValue("CDCINCLUIRPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_IncluirProposta = 81,
            [Description("CDCBank - Enviar Para Assinatura")]
            [DefaultValue("CDCENVIAPARAASS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_EnviarParaAssinatura = 82,
            [Description("CDCBank - Download CCB")]
            [DefaultValue("CDCDOWNCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_DownloadCCB = 83,
            [Description("CDCBank - Buscar Proposta")]
            [DefaultValue("CDCBUSCARPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_BuscarProposta = 84,
            [Description("Unico - Formalização")]
            [DefaultValue("UNICOFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UnicoFormalizacao = 85,
            [Description("Unico - Download Formalização")]
            [DefaultValue("UNICODOWNFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UnicoDownloadFormalizacao = 86,
            [Description("{0} - Emissão de kit de documentos")]
            [DefaultValue("EMISSAOKITDOCS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLor_EmissaoKitDocumentos = 87,
            [Description("QiTech - Incluir Proposta")]
            [DefaultValue("QITECHINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_IncluirProposta = 88,
            [Description("QiTech - Autorizar Pagamento")]
            [DefaultValue("QITECHPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            QiTech_AutorizarPagamento = 89,
            [Description("QiTech - Enviar CCB Assinada")]
            [DefaultValue("QITECHDOCASSINADO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_DocumentoAssinado = 90,
            [Description("QiTech - Atualizar Data Pagamento")]
            [DefaultValue("QITECHATUDTPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_AtualizarDataPagamento = 91,
            [Description("QiTech - Cancelar Proposta")]
            [DefaultValue("QITECHCANCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_CancelarProposta = 92,
            [Description("QiSign - Formalização")]
            [DefaultValue("QISIGNFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiSignFormalizacao = 93,
            [Description("QiSign - Download Formalização")]
            [DefaultValue("QISIGNDOWNFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiSignDownloadFormalizacao = 94,
            [Description("QiSign - Cancelar Formalização")]
            [DefaultValue("QISIGNCANCFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiSignCancelarFormalizacao = 95,
            [Description("ClickSign - Formalização")]
            [DefaultValue("CLICKFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ClickSignFormalizacao = 96,
            [Description("ClickSign - Download Formalização")]
            [DefaultValue("CLICKDOWNFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ClickSignDownloadFormalizacao = 97,
            [Description("{0} - Atualizar Dados Bancários")]
            [DefaultValue("ATUDADOSBANC")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorAtualizarDadosBancarios = 98,
            [Description("MonBank - Incluir Proposta")]
            [DefaultValue("MNBINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_IncluirProposta = 99,
            [Description("MonBank - Enviar Documentos")]
            [DefaultValue("MNBINCDOCS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_EnviarDocumentos = 100,
            [Description("{0} - Atualizar Operação Consignada")]
            [DefaultValue("ATUNROPERCONS")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLor_AtualizarOperacaoConsignada = 101,
            [Description("MonBank - Autorizar Pagamento")]
            [DefaultValue("MNBAUTPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_AutorizarPagamento = 102,
            [Description("Peak - Incluir Proposta")]
            [DefaultValue("PEAKINCPROP")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_IncluirProposta = 103,
            [Description("Peak - Download CCB")]
            [DefaultValue("PEAKDOWNLOADCCB")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_DownloadCCB = 104,
            [Description("Peak - Enviar CCB Assinada")]
            [DefaultValue("PEAKCCBASS")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_EnviarCCBAssinada = 105,
            [Description("{0} - Validar Pagamento Proposta")]
            [DefaultValue("VALIDPGTOPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLor_ValidaPagamentoProposta = 106,
            [Description("Peak - Cancelar CCB")]
            [DefaultValue("PEAKCANCELCCB")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_CancelarCCB = 107,
            [Description("{0} - Valida Proposta Integrada")]
            [DefaultValue("VALINTPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorValidaPropostaIntegrada = 108,
            [Description("Ramam - Enviar Dados CCB")]
            [DefaultValue("RAMAMENVIARCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Ramam_EnviarCCB = 109,
            [Description("RMS SYS API - Rede Mais Saúde Adesão")]
            [DefaultValue("RMSSYSREDEMAISADESAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            RmsSysApi_RedeMaisSaude_Adesao = 110,
            [Description("MonBank - Cadastrar Conta Pagamento")]
            [DefaultValue("MNBCADCCPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_CadastrarContaPagamento = 111,
            [Description("MonBank - Cancelar Proposta")]
            [DefaultValue("MNBCANCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            MonBank_CancelarProposta = 112,
            /// <summary>
            /// The label names the integration directly instead of using the {0} slot, unlike
            /// LanlaLorValidaPropostaIntegrada just above.
            /// </summary>
            [Description("LanlaLor - Validar CheckList de Documentos Obrigatórios")]
            [DefaultValue("BKSVALIDARDOCSOBRIG")]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorValidarCheckListDocsObrigatorios = 113,
            [Description("{0} - Emissão de Comprovantes")]
            [DefaultValue("EMISSAOKITCOMPR")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Lanlalor_EmissaoKitComprovante = 114,
            [Description("QiTech - Enviar Comprovante de Averbação")]
            [DefaultValue("QICOMPRAVB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_ComprovanteAverbacao = 115,
            [Description("MIDAZO - Download Comprovante de Pagamento")]
            [DefaultValue("BMPDOWNPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MIDAZO_DonwloadComprovantePGTO = 116,
            [Description("LanlaLor - WebHook Status Proposta")]
            [DefaultValue("WEBHOOKSTATUSPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorWebHookStatusProposta = 117,
            [Description("MonBank - Atualizar Dados Bancários")]
            [DefaultValue("MNBAUTBANCPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_AtualizarDadosBancarios = 118,
            /// <summary>
            /// For the Peak2 steps the markers come before Description and DefaultValue; the order
            /// has no effect on which attributes the member has.
            /// </summary>
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Emitir CCB")]
            [DefaultValue("PEAKEMITIRCCB")]
            Peak2_EmitirCCB = 119,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Anexar documentos à operação")]
            [DefaultValue("PEAKANEXDOCOPER")]
            Peak2_AnexarDocumentosOperacao = 120,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Envio contrato assinado")]
            [DefaultValue("PEAKCCBASSINADA")]
            Peak2_EnvioContratoAssinado = 121,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Atualizar dados bancarios")]
            [DefaultValue("PEAKATUDADOSBANC")]
            Peak2_AtualizarDadosBancarios = 122,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Cancelar Contrato")]
            [DefaultValue("PEAKCANCONTRATO")]
            Peak2_CancelarContrato = 123,
            [Description("RBM - Importar Operação")]
            [DefaultValue("RBMIMPORTAROPERACAO")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.RBM })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            RbmImportarOperacao = 124,
            [Description("LanlaLor - Valida Nº Contrato existente")]
            [DefaultValue("BKSVALIDACTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLor_ValidaContratoExistente = 125,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.HBI })]
            [Description("HBI - Incluir proposta")]
            [DefaultValue("HBIINCPROP")]
            Hbi_IncluirProposta = 126,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.HBI })]
            [Description("HBI - Anexar documentos")]
            [DefaultValue("HBIADDDOCS")]
            Hbi_AnexarDocumentos = 127,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.HBI })]
            [Description("HBI - Atualizar dados bancários")]
            [DefaultValue("HBIATUDADOSBANC")]
            Hbi_AtualizarDadosBancarios = 128,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.HBI })]
            [Description("HBI - Download CCB")]
            [DefaultValue("HBIDOWNLOADCCB")]
            Hbi_DownloadCCB = 129,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.HBI })]
            [Description("HBI - Exportar backoffice")]
            [DefaultValue("HBIEXPBACK")]
            Hbi_ExportarBackoffice = 130,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.HBI })]
            [Description("HBI - Cancelar contrato")]
            [DefaultValue("HBICANCOPE")]
            Hbi_CancelarContrato = 131,
            [Description("WsLanlaLor - Incluir Proposta Cartão")]
            [DefaultValue("WSBKSINCPROPCTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_IncluirPropostaCartao = 132,
            [Description("WsLanlaLor - Atualizar Dados Bancários")]
            [DefaultValue("WSBKSATDADOSBNC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_AtualizarDadosBancarios = 133,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Unico })]
            [Description("Unico - Create Process")]
            [DefaultValue("UNICOCREATEPROCESS")]
            UnicoCreateProcess = 134,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Unico })]
            [Description("Unico - Get Process")]
            [DefaultValue("UNICOGETPROCESS")]
            UnicoGetProcess = 135,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.BluePay })]
            [Description("BluePay - EnviaPagamento")]
            [DefaultValue("BLUEENVPAG")]
            Bluepay_EnviaPagamento = 136,
            [Description("WsLanlaLor - Consultar CCB")]
            [DefaultValue("WSBKSCNSCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_ConsultarCCB = 137,
            [Description("WsLanlaLor - Enviar CCB Assinada")]
            [DefaultValue("WSBKSINCCCBASS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_EnviarCCBAssinada = 138,
            [Description("J17 - Importar Operação")]
            [DefaultValue("J17IMPORTAROPERACAO")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.J17 })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            J17ImportarOperacao = 139,
            [Description("WsLanlaLor - Reprovar Proposta")]
            [DefaultValue("WSBKSREPPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_ReprovarProposta = 140,
            [Description("J17 - Solicitar Pagamento Cliente")]
            [DefaultValue("J17LIBERACAOCLIENTE")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.J17 })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            J17LiberacaoCliente = 141,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.BluePay })]
            [Description("BluePay - EnviaFormalização")]
            [DefaultValue("BLUEENVFORM")]
            Bluepay_EnviaFormalizacao = 142,
            [Description("WsLanlaLor - Anexar Documentos")]
            [DefaultValue("WSBKSANEXARDOCS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_AnexarDocumentos = 143,
            [Description("WsLanlaLor - Aprovar Proposta")]
            [DefaultValue("WSBKSAPRPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_AprovarProposta = 144,
            [Description("NuVidio - Registrar Chamada")]
            [DefaultValue("NUVIDIONOVACHAMADA")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.NuVidio })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            NuVidio_EnviarConviteChamada = 145,
            [Description("NuVidio - Cancelar Chamada")]
            [DefaultValue("NUVIDIOCANCELARCHAMADA")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.NuVidio })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            NuVidio_CancelarConvite = 146,
            [Description("NuVidio - Enviar Notificacao SMS")]
            [DefaultValue("NUVIDIONOTIFSMS")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.NuVidio })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            NuVidio_NotificacaoSMS = 147,
            [Description("NuVidio - Enviar Notificacao WhatsApp")]
            [DefaultValue("NUVIDIONOTIFWHATSAPP")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.NuVidio })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            NuVidio_NotificacaoWhatsApp = 148,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Atualizar AdeCode")]
            [DefaultValue("PEAKATUADECODE")]
            Peak2_AtualizarAdeCode = 149,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Criar Proposta")]
            [DefaultValue("PBCRIARPROPOSTA")]
            PBONE_CriarProposta = 150,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Download CCB")]
            [DefaultValue("PBDOWNLOADCCB")]
            PBONE_DownloadCCB = 151,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Enviar CCB")]
            [DefaultValue("PBENVIACCB")]
            PBONE_EnviarCCBAssinada = 152,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Autorizar Desembolso")]
            [DefaultValue("PBPGTOPROP")]
            PBONE_AutorizarDesembolso = 153,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Consultar Proposta")]
            [DefaultValue("PBGETPROP")]
            PBONE_ConsultarProposta = 154,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Reenvio Averbacao")]
            [DefaultValue("PEAKREENVAVERB")]
            Peak2_ReenvioAverbacao = 155,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Validar Averbacao")]
            [DefaultValue("PEAKVALIDARAVERB")]
            Peak2_ValidarAverbacao = 156,
            /// <summary>
            /// PBONE uses PBPGTOPROP for AutorizarDesembolso, PBPGTOPROP2 for
            /// NotificarErroPagamento and PBPGTOPROP3 for NotificarPagamento; the suffixes keep the
            /// three codes distinct.
            /// </summary>
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Notificar Erro Pagamento")]
            [DefaultValue("PBPGTOPROP2")]
            PBONE_NotificarErroPagamento = 157,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Atualizar Cliente")]
            [DefaultValue("PBATUCLIENTE")]
            PBONE_AtualizarCadastroCliente = 158,
            /// <summary>
            /// The Web Api steps share the AVBBKS prefix in their codes and differ only in the
            /// letters after it, such as AVBBKSSMPROP here and AVBBKSINCOPE below.
            /// </summary>
            [Description("Web Api Bancarizador - Simulação de Proposta")]
            [DefaultValue("AVBBKSSMPROP")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiAverbacaoIXTEREN })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            APIAverbacaoIXTERENSimularProposta = 159,
            [Description("Web Api Bancarizador - Inclusão de Operação")]
            [DefaultValue("AVBBKSINCOPE")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiBancarizador })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ApiBancarizadorIncluirOperacao = 160,
            [Description("Web Api Bancarizador - Envio de CCB")]
            [DefaultValue("AVBBKSENVCCB")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiBancarizador })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ApiBancarizadorEnviaCCB = 161,
            [Description("Web Api Bancarizador - Anexar Documentos")]
            [DefaultValue("AVBBKSANXDOC")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiBancarizador })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ApiBancarizadorAnexaDocumentos = 162,
            [Description("Web Api Bancarizador - Informar Pagamento")]
            [DefaultValue("AVBBKSINFPGT")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiBancarizador })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ApiBancarizadorInformaPagamento = 163,
            [Description("Web Api Bancarizador - Cancelamento de Operação")]
            [DefaultValue("AVBBKSCANCOPE")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiBancarizador })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ApiBancarizadorCancelaContrato = 164,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Notificar Pagamento")]
            [DefaultValue("PBPGTOPROP3")]
            PBONE_NotificarPagamento = 165,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [Description("LanlaLor - Script Aprovação")]
            [DefaultValue("BKSSCRIPTAPR")]
            LanlaLorScriptAprovacao = 166,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.PBONE })]
            [Description("PBONE - Notificar Cancelamento")]
            [DefaultValue("PBCANCPROP")]
            PBONE_NotificarCancelamento = 167,
            [Description("Web Api Bancarizador - Importar CCB Proposta")]
            [DefaultValue("AVBBKSIMPCCB")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiBancarizador })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ApiBancarizadorImportarCCBProposta = 168,
            [Description("Web Api Averbação IXTEREN - Importar Comprovante Averbacao Proposta")]
            [DefaultValue("AVBBKSIMPAVB")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiAverbacaoIXTEREN })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ImportarComprovanteAverbacaoProposta = 169,
            [Description("Aarin - Abertura de Conta")]
            [DefaultValue("AARINNOVACONTA")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Aarin })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Aarin_AberturaConta = 170,
            [Description("Aarin - Envia Quitação Conta")]
            [DefaultValue("AARINQUITACAOCONTA")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Aarin })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Aarin_EnviaPagamento = 171,
            [Description("Aarin - Encerrar Conta")]
            [DefaultValue("AARINENCERRARCONTA")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Aarin })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Aarin_EncerramentoConta = 172,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Autorizar Pagamento")]
            [DefaultValue("PEAKAUTPGTO")]
            Peak2_AutorizarPagamento = 173,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak2 - Solicitar Quitação")]
            [DefaultValue("PEAKQUITPARC")]
            Peak2_SolicitacaoQuitacaoParcela = 174,
            /// <summary>
            /// Declared before 175 to 179 but numbered 180; values are explicit, so the
            /// out-of-order position changes nothing, and RbmRefinanciarOperacao at the end takes
            /// 181 to step past it.
            /// </summary>
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Peak })]
            [Description("Peak - Recalculo por Desembolso")]
            [DefaultValue("PEAKRECDESEMB")]
            Peak2_RecalculoPorDesembolso = 180,
            /// <summary>
            /// Resumes the sequence at 175 after the 180 above; 176 to 179 follow.
            /// </summary>
            [Description("{0} - Recálculo Liberação")]
            [DefaultValue("RECALCLIBERAC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            LanlaLorRecalculoLiberacao = 175,
            [Description("Web Api Bancarizador - Alterar Dados Bancarios")]
            [DefaultValue("AVBBKSALTDADBANC")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.WebApiBancarizador })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ApiBancarizadorAlterarDadosBancarios = 176,
            [Description("NuVidio - Download Video")]
            [DefaultValue("NUVIDIODOWNLOAD")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.NuVidio })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            NuVidio_DownloadVideo = 177,
            [Description("Aarin - Reprocessa Abertura de Conta")]
            [DefaultValue("AARINRETRYCONTA")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.Aarin })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Aarin_ReprocessaAberturaConta = 178,
            [Description("WsLanlaLor - Consultar Proposta")]
            [DefaultValue("WSBKSCNSPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsIXTEREN_ConsultarProposta = 179,
            /// <summary>
            /// 181 is the highest step number in use, so a new step needs 182 or above to avoid
            /// colliding with an existing one.
            /// </summary>
            [Description("RBM - Refinanciar Operação")]
            [DefaultValue("RBMREFINANCIAROPERACAO")]
            [IntegracaoAPIVinculado(new IXTEREN.Clientes.IntegracaoAPI[] { IXTEREN.Clientes.IntegracaoAPI.RBM })]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            RbmRefinanciarOperacao = 181,
        }

        /// <summary>
        /// Read and written by number through ConverterSaaSituacaoAverbacao. Descriptions repeat
        /// the member names with their underscores, except Nao_Definido, whose Description is
        /// empty.
        /// </summary>
        public enum SAASituacaoAverbacao
        {
            [Description("")]
            Nao_Definido = 0,
            [Description("Averbado")]
            Averbado = 1,
            [Description("Nao_Averbado")]
            Nao_Averbado = 2,
            [Description("Averbado_Parcialmente")]
            Averbado_Parcialmente = 3,
            [Description("Aguardando_Liberacao_Margem")]
            Aguardando_Liberacao_Margem = 4,
            [Description("Excluido_E_Nao_Averbado")]
            Excluido_E_Nao_Averbado = 5,
            [Description("Cancelado")]
            Cancelado = 6,
            [Description("Erro_Monitoramento_Margem")]
            Erro_Monitoramento_Margem = 7,
            [Description("Monitoramento_Suspenso")]
            Monitoramento_Suspenso = 8,
        }

        /// <summary>
        /// Card states numbered 0 to 19 with display labels; the zero member is BloqueioPrimario,
        /// so a field left at its default value holds that state.
        /// </summary>
        public enum SituacaoCartaoDock
        {
            [Description("Bloqueio Primário")]
            BloqueioPrimario = 0,
            [Description("Normal")]
            Normal = 1,
            [Description("Bloqueado")]
            Bloqueado = 2,
            [Description("Cancelado")]
            Cancelado = 3,
            [Description("Perdido")]
            Perdido = 4,
            [Description("Roubado")]
            Roubado = 5,
            [Description("Senha Inválida")]
            SenhaInvalida = 6,
            [Description("Cliente Cancelado")]
            ClienteCancelado = 7,
            [Description("Banco Cancelado")]
            BancoCancelado = 8,
            [Description("Redirecionado")]
            Redirecionado = 9,
            [Description("Cancelado por gravação inválida")]
            CanceladoGravacaoInvalida = 10,
            [Description("Suspeita de fraude")]
            SuspeitaFraude = 11,
            [Description("Devolvido ao remetente")]
            DevolvidoRemetente = 12,
            [Description("Falecimento do portador")]
            FalecimentoPortador = 13,
            [Description("Desativado")]
            Desativado = 14,
            [Description("Expirado")]
            Expirado = 15,
            [Description("Cancelado Temporariamente")]
            CanceladoTemporariamente = 16,
            [Description("Cancelado Permanentemente por Fraude")]
            CanceladoPermanenteFraude = 17,
            [Description("Fraude Suspeita")]
            FraudeSuspeita = 18,
            [Description("Bloqueado por Prevenção")]
            BloqueadoPrevencao = 19,
        }

        /// <summary>
        /// Numbers rise in the order the steps are listed, from NaoIniciado 0 to CartaoCriado 7, so
        /// comparing two values with &lt; orders them by that sequence.
        /// </summary>
        public enum SituacaoProcessoDock
        {
            [Description("Não Iniciado")]
            NaoIniciado = 0,
            [Description("Cliente Criado")]
            ClienteCriado = 1,
            [Description("Biometria Enviada")]
            BiometriaEnviada = 2,
            [Description("Documentos Enviados")]
            DocumentosEnviados = 3,
            [Description("Endereços Criados")]
            EnderecosCriados = 4,
            [Description("Telefones Criados")]
            TelefonesCriados = 5,
            [Description("Conta Criada")]
            ContaCriada = 6,
            [Description("Cartão Criado")]
            CartaoCriado = 7,
        }

        /// <summary>
        /// Plain numbers without attributes; NaoDefinido is zero, so an unset field reads as
        /// NaoDefinido.
        /// </summary>
        public enum StatusFormalizacao
        {
            NaoDefinido = 0,
            Aprovada = 1,
            ComPendencia = 2,
            Reprovada = 3,
        }

        /// <summary>
        /// One-letter codes read and written by the ConverterStatusProcessamento pair; Pendente,
        /// code P, is both the zero member and the parser's fallback.
        /// </summary>
        public enum StatusProcessamento
        {
            [DefaultValue("P")]
            Pendente = 0,
            [DefaultValue("T")]
            Trabalhando = 1,
            [DefaultValue("I")]
            Iniciado = 2,
            [DefaultValue("F")]
            Finalizado = 3,
            [DefaultValue("E")]
            Erro = 4,
        }

        /// <summary>
        /// Three-letter action codes; NaoDefinido's code is the empty string, and it is also the
        /// parser's fallback.
        /// </summary>
        public enum TipoAcaoEsteira
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [DefaultValue("APR")]
            Aprovar = 1,
            [DefaultValue("REP")]
            Reprovar = 2,
            [DefaultValue("PEN")]
            Pendenciar = 3,
            [DefaultValue("RET")]
            RetornarFluxo = 4,
        }

        /// <summary>
        /// Stored by number only, through the ConverterTipoArquivo pair.
        /// </summary>
        public enum TipoArquivo
        {
            NaoDefinido = 0,
            ConsultaInadimplencia = 1,
            AlvonexProducaoLR = 2,
        }

        /// <summary>
        /// The two ConverterTipoAutenticacaoFormalizacao overloads compare against hard-coded
        /// strings instead of reading these attributes, so editing a DefaultValue here does not
        /// change what those converters produce or accept.
        /// </summary>
        public enum TipoAutenticacaoFormalizacao
        {
            [Description("Não Definido")]
            [DefaultValue("NAODEFINIDO")]
            NaoDefinido = 0,
            [Description("Padrao")]
            [DefaultValue("PADRAO")]
            Padrao = 1,
            [Description("Token")]
            [DefaultValue("TOKEN")]
            Token = 2,
            [Description("Unico_Message")]
            [DefaultValue("UNICO_MESSAGE")]
            Unico_Message = 3,
            [Description("Unico_IdDocSign")]
            [DefaultValue("UNICO_IDDOCSIGN")]
            Unico_IdDocSign = 4,
            [Description("Unico_IdTokenSign")]
            [DefaultValue("UNICO_IDTOKENSIGN")]
            Unico_IdTokenSign = 5,
            [Description("D4Sign")]
            [DefaultValue("D4SIGN")]
            D4Sign = 6,
            [Description("QiSign")]
            [DefaultValue("QISIGN")]
            QiSign = 7,
            [Description("MultiAutenticacao")]
            [DefaultValue("MULTIAUTENTICACAO")]
            MultiAutenticacao = 8,
        }

        /// <summary>
        /// Codes S, R and C; RCC uses C and RMC uses R, so the letter is not always the initial of
        /// the member name.
        /// </summary>
        public enum TipoAverbacaoEmpregador
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [DefaultValue("S")]
            Saque = 1,
            [DefaultValue("R")]
            RMC = 2,
            [DefaultValue("C")]
            RCC = 3,
        }

        /// <summary>
        /// The codes are the digits of the members' own numbers, so code "2" and number 2 both mean
        /// CCCB; ObterTiposCalculoConvenio returns all four in this order.
        /// </summary>
        public enum TipoCalculoConvenio
        {
            [DefaultValue("0")]
            [Description("Padrão")]
            Padrao = 0,
            [DefaultValue("1")]
            [Description("Split")]
            Split = 1,
            /// <summary>
            /// CCCB's label is "3CB", not its member name.
            /// </summary>
            [DefaultValue("2")]
            [Description("3CB")]
            CCCB = 2,
            [DefaultValue("3")]
            [Description("Ágio")]
            Agio = 3,
        }

        /// <summary>
        /// Plain numbers from 0 to 4 without attributes; no converter in this class handles it.
        /// </summary>
        public enum TipoCalculoOperacao
        {
            NaoDefinido = 0,
            Taxa_E_VlrSol_OU_VlrParc = 1,
            VlrSol_E_VlrParc = 2,
            VlrSol_E_Taxa = 3,
            VlrParc_E_Taxa = 4,
        }

        /// <summary>
        /// Codes V, R and L; ValorSolicitado is the zero member and the parser's fallback.
        /// </summary>
        public enum TipoCalculoSaque
        {
            [DefaultValue("V")]
            ValorSolicitado = 0,
            [DefaultValue("R")]
            ValorRMC = 1,
            [DefaultValue("L")]
            ValorLimite = 2,
        }

        /// <summary>
        /// Codes are short tags for the simulation source, and only the members from Peak2 onward
        /// carry a Description. The parser falls back to BPO, value 2, not to the zero member.
        /// </summary>
        public enum TipoCalculoSimulacao
        {
            [DefaultValue("IXTEREN")]
            LanlaLor = 0,
            [DefaultValue("FS")]
            WSFuncaoSistemas = 1,
            [DefaultValue("BPO")]
            BPO = 2,
            [DefaultValue("KDB")]
            ValviVex = 3,
            [DefaultValue("MIDAZO")]
            MIDAZO = 4,
            [DefaultValue("BM2")]
            MIDAZO2 = 5,
            [DefaultValue("CTS")]
            Cartos = 6,
            [DefaultValue("UY3")]
            UY3 = 7,
            [DefaultValue("CDC")]
            CDCBank = 8,
            [DefaultValue("QIT")]
            QiTech = 9,
            [DefaultValue("PIK")]
            Peak = 10,
            [Description("Peak 2")]
            [DefaultValue("PK2")]
            Peak2 = 11,
            [Description("HBI")]
            [DefaultValue("HBI")]
            Hbi = 12,
            [Description("WS LanlaLor")]
            [DefaultValue("WSB")]
            WSLanlaLor = 13,
            [Description("Peak Primeiro Vencimento")]
            [DefaultValue("PKV")]
            Peak_Primeiro_Vencimento = 14,
            [Description("Nortanix")]
            [DefaultValue("SNQ")]
            Nortanix = 15,
            [Description("BMS")]
            [DefaultValue("BMS")]
            BMS = 16,
            [Description("Celcoin")]
            [DefaultValue("CLN")]
            CelCoin = 17,
        }

        /// <summary>
        /// Starts at 1, so the default value 0 matches no named member.
        /// </summary>
        public enum TipoConsultaEmpregador
        {
            Empregador = 1,
            Promotora = 2,
            Sindicato = 3,
        }

        /// <summary>
        /// Plain numbers from 0 to 6 with no attributes; Proposta_Cadastro is the zero member.
        /// </summary>
        public enum TipoEmail
        {
            Proposta_Cadastro = 0,
            Proposta_Integracao_DUT_Cliente = 1,
            Proposta_Integracao_DUT_Loja = 2,
            Cliente_DUT_Enviado = 3,
            Promotora_DUT_Reprovado_Cliente = 4,
            Promotora_DUT_Reprovado_Loja = 5,
            Promotora_DUT_Aprovado_ClienteLoja = 6,
        }

        /// <summary>
        /// Codes COMPRA and CARTAO, with the empty code on NaoDefinido; GetTipoEsteira and
        /// ConvertTipoEsteira produce these members.
        /// </summary>
        public enum TipoEsteira
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [DefaultValue("COMPRA")]
            Compra = 1,
            [DefaultValue("CARTAO")]
            Cartao = 2,
        }

        /// <summary>
        /// Converted by explicit comparison in both directions, so undeclared numbers map to
        /// NaoDefinido and undeclared members to 0.
        /// </summary>
        public enum TipoFiltro
        {
            NaoDefinido = 0,
            PropostasEsteira = 1,
            PropostasEsteiraCompra = 2,
        }

        /// <summary>
        /// Codes F and D, with the empty code on NaoDefinido, which is also the parser's fallback.
        /// </summary>
        public enum TipoFormalizacao
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [DefaultValue("F")]
            Fisica = 1,
            [DefaultValue("D")]
            Digital = 2,
        }

        /// <summary>
        /// ConverterTipoIOC checks membership with Enum.IsDefined, so only 0 and 1 pass through as
        /// themselves.
        /// </summary>
        public enum TipoIOC
        {
            Isento = 0,
            Decreto2219 = 1,
        }

        /// <summary>
        /// Only the two real reasons carry a Description; NaoDefinido has just its empty code.
        /// </summary>
        public enum TipoMotivo
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [Description("Recusa")]
            [DefaultValue("R")]
            Recusa = 1,
            [Description("Pendencia")]
            [DefaultValue("P")]
            Pendencia = 2,
        }

        /// <summary>
        /// Starts at 1, so the default value 0 has no name.
        /// </summary>
        public enum TipoPessoaNum
        {
            PessoaFisica = 1,
            PessoaJuridica = 2,
        }

        /// <summary>
        /// Stored by number; ConverterDescricaoTipoProduto gives every member but NaoDefinido a
        /// label, and GetTipoEsteira tests for CartaoBeneficio.
        /// </summary>
        public enum TipoProduto
        {
            NaoDefinido = 0,
            CartaoConsignado = 1,
            Avancard = 2,
            VitalPrime = 3,
            CartaoBeneficio = 4,
            Adiantamento_Salarial = 5,
            EmprestimoConsignado = 6,
            CreditoPessoal = 7,
            CartaoBeneficioCompra = 8,
            CartaoConsignadoCompra = 9,
        }

        /// <summary>
        /// Each member carries a Description read by ConverterDescricaoTipoProposta;
        /// ObterTiposPropostaPorCliente offers a subset per client through the static import at the
        /// top of the file.
        /// </summary>
        public enum TipoProposta
        {
            /// <summary>
            /// PropostaSemIntegracao marks NaoDefinido and CartaoDeCredito, the two members
            /// carrying it.
            /// </summary>
            [Description("")]
            [PropostaSemIntegracao]
            NaoDefinido = 0,
            [Description("Cartão Sem Saque")]
            [PropostaSemIntegracao]
            CartaoDeCredito = 1,
            [Description("Cartão + Saque Rotativo")]
            CartaoMaisSaqueRotativo = 2,
            [Description("Cartão Sacado")]
            CartaoMaisSaqueParcelado = 3,
            [Description("Saque Complementar")]
            CartaoSaqueComplementar = 4,
            [Description("Saque Rotativo")]
            CartaoSaqueRotativo = 5,
            [Description("Saque Parcelado")]
            CartaoSaqueParcelado = 6,
            [Description("Saque Refin")]
            CartaoSaqueRefin = 7,
            [Description("Cartão Compra de Dívida")]
            CartaoCompraDeDivida = 8,
            [Description("Saque Complementar Externo")]
            CartaoSaqueComplementarExterno = 9,
            [Description("Saque Refin Externo")]
            CartaoSaqueRefinExterno = 10,
            [Description("Crédito Consignado")]
            CartaoSaqueEmprestimo = 11,
            /// <summary>
            /// CartaoSaqueCompra's label "Cartão S/ Saque" nearly matches CartaoDeCredito's "Cartão
            /// Sem Saque"; GetTipoEsteira routes this member to Compra when the product is
            /// CartaoBeneficio.
            /// </summary>
            [Description("Cartão S/ Saque")]
            CartaoSaqueCompra = 12,
            [Description("Saque Compra por Dívida")]
            CartaoSaqueCompraPorDivida = 13,
            [Description("Saque")]
            CartaoSaque = 14,
            [Description("Saque Pontual")]
            CartaoSaquePontual = 15,
            [Description("Saque Pontual Externo")]
            CartaoSaquePontualExterno = 16,
            [Description("Saque Parcelado Externo")]
            CartaoSaqueParceladoExterno = 17,
            [Description("Cartão Limite de Crédito")]
            CartaoLimiteCredito = 18,
            [Description("Cartão Benefício Saque Complementar")]
            CartaoBeneficioSaqueComplementar = 19,
            [Description("Cartão Benefício CQ")]
            CartaoBeneficioCQ = 20,
        }

        /// <summary>
        /// The codes are the digits of the members' own numbers.
        /// </summary>
        public enum TipoPropostaAditivo
        {
            [DefaultValue("0")]
            [Description("Nenhum")]
            Nenhum = 0,
            [DefaultValue("1")]
            [Description("RedeMais Saude")]
            RedeMaisSaude = 1,
        }

        /// <summary>
        /// Numbers 1 to 4 with no zero member; the parser falls back to CPF.
        /// </summary>
        public enum TipoQuantidadeDeOperacoes
        {
            CPF = 1,
            CPF_Matricula = 2,
            CPF_Empregador = 3,
            CPF_Matricula_Empregador = 4,
        }

        /// <summary>
        /// Stored by number through the ConverterTipoServico pair.
        /// </summary>
        public enum TipoServico
        {
            NaoDefinido = 0,
            Alvonex_PropostaConsulta = 1,
            Arquivos_Processar = 2,
        }

        /// <summary>
        /// Starts at 1, and each Description repeats its member name exactly.
        /// </summary>
        public enum TipoServicoGestora
        {
            [Description("CONSULTA_MARGEM")]
            CONSULTA_MARGEM = 1,
            [Description("RESERVA_MARGEM")]
            RESERVA_MARGEM = 2,
            [Description("AVERBAR_MARGEM")]
            AVERBAR_MARGEM = 3,
            [Description("CANCELIQUID_MARGEM")]
            CANCELIQUID_MARGEM = 4,
        }

        /// <summary>
        /// Codes S, N, P and T; Ativo is the zero member and the parser's fallback.
        /// </summary>
        public enum TipoSituacao
        {
            [DefaultValue("S")]
            Ativo = 0,
            [DefaultValue("N")]
            Inativo = 1,
            [DefaultValue("P")]
            Pendente = 2,
            [DefaultValue("T")]
            Todos = 3,
        }

        /// <summary>
        /// Three-letter codes read and written by the ConverterTipoSituacaoProposta pair; the
        /// plural labels come from ConverterDescricaoTipoSituacaoProposta, not from these
        /// Description attributes.
        /// </summary>
        [Serializable]
        public enum TipoSituacaoProposta
        {
            [Description("Cadastro")]
            [DefaultValue("CAD")]
            Cadastro = 0,
            [Description("Andamento")]
            [DefaultValue("AND")]
            Andamento = 1,
            [Description("Aprovado")]
            [DefaultValue("APR")]
            Aprovado = 2,
            [Description("Integrado")]
            [DefaultValue("INT")]
            Integrado = 3,
            [Description("Reprovado")]
            [DefaultValue("REP")]
            Reprovado = 4,
            [Description("Cancelado")]
            [DefaultValue("CAN")]
            Cancelado = 5,
            [Description("Pendente")]
            [DefaultValue("PEN")]
            Pendente = 6,
            [Description("Simulacao")]
            [DefaultValue("SIM")]
            Simulacao = 7,
            [Description("Liberado")]
            [DefaultValue("LIB")]
            Liberado = 8,
            [Description("Pago")]
            [DefaultValue("PAG")]
            Pago = 9,
            [Description("Total")]
            [DefaultValue("TOT")]
            Total = 10,
            [Description("CCB")]
            [DefaultValue("CCB")]
            CCB = 11,
        }

        /// <summary>
        /// Reuses the letters P and E that StatusProcessamento also uses, so the letter alone does
        /// not tell which enum a code belongs to.
        /// </summary>
        public enum TipoStatusMargem
        {
            [DefaultValue("P")]
            Pendente = 0,
            [DefaultValue("C")]
            Concluido = 1,
            [DefaultValue("E")]
            Erro = 2,
        }

        /// <summary>
        /// Codes B, V and S; DataBase is the zero member and the parser's fallback.
        /// </summary>
        public enum TipoValidacaoIdade
        {
            [DefaultValue("B")]
            DataBase = 0,
            [DefaultValue("V")]
            DataVencimento = 1,
            [DefaultValue("S")]
            DataSimulacao = 2,
        }

        /// <summary>
        /// Codes F and P; Fixo is the zero member and the parser's fallback.
        /// </summary>
        public enum TipoValor
        {
            [DefaultValue("F")]
            Fixo = 0,
            [DefaultValue("P")]
            Percentual = 1,
        }

        /// <summary>
        /// The codes N, A and M are written by ToDefaultValue, while ConverterTipoComando reads
        /// them by searching the text for those letters rather than through the DefaultValue
        /// lookup.
        /// </summary>
        public enum TiposComando
        {
            [DefaultValue("N")]
            NaoDefinido = 0,
            [DefaultValue("A")]
            Arquivo = 1,
            [DefaultValue("M")]
            Manual = 2,
        }
    }
}
