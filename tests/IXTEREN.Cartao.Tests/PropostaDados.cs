/*
 * Builds the canned DataTables the proposal tests register, writing rows as text instead of typed
 * arrays so a test can change a few columns by appending pairs. Tabela turns rows into
 * string-typed tables through Pares. The Gravar methods register, on one DadosTeste, the product,
 * employer and financing-table procedures with the result sets those lookups read, in the order
 * each procedure returns them. The constants are base rows: proposal 7 and its parcelled
 * withdrawal point at product 10, employer 5 and financing table 9, and the product and employer
 * rows carry those same codes.
 */
using System.Data;

namespace IXTEREN.Cartao.Tests
{
    /// <summary>
    /// Result sets of proposals, products and employers for the proposal, simulation and document
    /// tests. A row is written "COLUNA=valor COLUNA=valor"; a later pair replaces an earlier one, and
    /// the value NULL is a null column.
    /// </summary>
    internal static class PropostaDados
    {
        /// <summary>
        /// Proposal 7 of type 14, which reads as CartaoSaque: 2 instalments of 540 give the gross
        /// 1080 on 1030 financed (1000 asked plus 30 of IOF). Values contain no spaces because
        /// Pares splits on them.
        /// </summary>
        public const string LinhaProposta =
            "PRNRPROP=7 PRTPPROP=14 PRCODCLI=3 PRCODPROP=4 CLTPFJ=F CLCPFCLI=12345678909 CLNOMECLI=Maria CLNRBENEF=55 " +
            "CLDTNASC=1980-05-10 PRVLRSOL=1000 PRVLRIOF=30 PRVLRFIN=1030 PRQTDPARC=2 PRVLRPARC=540 PRVLRBRUTO=1080 PRVLRLIQ=1000 " +
            "PRVLRCOMPRA=0 PRVLRREFIN=0 PRVLRDSP=0 PRVLRTC=0 PRVLRCMSS=0 PRVLRANUID=0 PRVLRSAQCOMP=1000 PRVLRTARIFA=0 " +
            "PRVLRLIMSAQCOMP=3000 PRVLRLIMCOMPRA=1500 PRVLRRMCDSP=200 PRTXCLAM=2 PRTXCLAA=26.82 PRTXAPAM=2 PRTXAPAA=26.82 " +
            "PRTXNOMAM=2 PRTXNOMAA=24 PRTXCETAM=2.5 PRTXCETAA=34.49 PRCOEFICIENTE=0 PRCODPRD=10 PRTPPROD=1 PRCODEST=1 " +
            "PRCODBANCO=0 BCNOMEBANCO= PRCODMAT=1 MANOMEMAT= PRCODPROM=2 PRNOMEPROM=Promo PRCODGER=0 GENOMEGER= PRCODOPE=0 " +
            "OPNOMEOPE= PRCODLOJA=0 LONOMELOJA= PRCODEMPR=5 EMNOMEEMP=Prefeitura PRCODORGAO=0 ORNOMEORG= PRCODSIND=0 " +
            "SDNOMESIND= PRIDTABFIN=9 PRTABELA=T9 TFNOMETAB=Tabela PRDT1VCTO=2026-02-10 PRDTULTVCTO=2026-03-10 PRNROPER=C-7 " +
            "PRNROPEREXT= PROPERCONS= PRNRCARTAO= PRIDEXT=EXT-7 PRNRLOTE=0 PRIDKAPMUG= PRDTBASE=2026-01-05 PRORIGEM=WEB " +
            "PRURLCCB= PRURLCCB2= PRADE= PRSEGURO=N PRVLRSEGURADO=0 PRVLRSEGURO=0 PRIOFSEGURO=0 PRDTCAD=2026-01-05 PRUSUCAD=1 " +
            "PRCADBANCO=N PBTPBNF=C PBNOMEBNF=Maria PBCGC=12345678909 PBTPCONTA=1 PBNRBCO=001 PBNRAGE=1234 PBDVAGE=0 " +
            "PBNRCC=5678 PBDVCC=9 PBNSU= PBTRANSACTION= PBIDEXT= PBDTLIB=2026-01-06 PRURLFORMALIZ= PRTIPOCALCULOCONVENIO=0";

        /// <summary>
        /// The parcelled part of proposal 7, repeating the proposal's values under the PP prefix.
        /// </summary>
        public const string LinhaParcelado =
            "PPNRPROP=7 PPVLRSOL=1000 PPVLRIOF=30 PPVLRFIN=1030 PPQTDPARC=2 PPVLRPARC=540 PPVLRBRUTO=1080 PPVLRLIQ=1000 " +
            "PPVLRTC=0 PPVLRCMSS=0 PPTXCLAM=2 PPTXCLAA=26.82 PPTXAPAM=2 PPTXAPAA=26.82 PPTXNOMAM=2 PPTXNOMAA=24 " +
            "PPTXCETAM=2.5 PPTXCETAA=34.49 PPIDTABFIN=9 PPTABELA=T9 PPDT1VCTO=2026-02-10 PPDTULTVCTO=2026-03-10";

        /// <summary>
        /// Product 10 with PRTPCALCSIMU IXTEREN and PRTPVLRSEG P; tests change its fields by
        /// appending pairs, as the pTrocas argument of GravarProduto does.
        /// </summary>
        public const string LinhaProduto =
            "PRCODPROD=10 PRNOMEPROD=Cartao PRIDEXT= PRTPPROD=1 PRHRCORTE=23:59 PRIDADEMIN=18 PRIDADEMAX=80 PRVLROPERMIN=100 " +
            "PRCODMD=1 PRCODEST=1 EMNOMEEST= PRQTDOPER=0 PRTPQTDOPER=1 PRTPCALCSIMU=IXTEREN PRTPIOC=0 PRFINIOC=S PRPREFIXOPER= " +
            "PRPICTOPER= PRCALCDVOPER=N PRTPCALCSAQ=R PRTPIDADE=B PRVALBCODIG=N PRTPVLRTC=F PRVLRTC=0 PRTPVLRSEG=P PRVLRSEG=0 " +
            "PRVLRLIMSEG=0 PRIDCMPOBRIG=0 PRIDDOCOBRIG=0 PRIDFORM=0 PRISENTASEG=N PRVLRPREMIO=0 PRSEGUROQTDPARC=0 " +
            "PRSEGUROVALOR=0 PRSEGUROABATIMENTO=S PRSEGURORECORRENCIA=M PRSEGUROISENTA=False PRCODMDSEG=0 PRCODMDSEGPREST=0 " +
            "PRCODCONV= PRDIASPAGTO=0 PRTIPOCALCULOCONVENIO=0";

        /// <summary>
        /// Product 10's card: PCPRCCOMPRAS 30, PCPRCSAQCOMP 70, and withdrawals against purchases
        /// between 100 and 10000.
        /// </summary>
        public const string LinhaProdutoCartao =
            "PCCODPRD=10 PCPRCCOMPRAS=30 PCPRCSAQCOMP=70 PCPRCSAQROT=0 PCVLRMINSAQCOMP=100 PCVLRMAXSAQCOMP=10000 " +
            "PCVLRMINSAQROT=0 PCVLRMAXSAQROT=0";

        /// <summary>
        /// Employer 5, matching PRCODEMPR in the proposal row.
        /// </summary>
        public const string LinhaEmpregador =
            "EMCODEMPR=5 EMNOMEEMP=Prefeitura EMCNPJ= EMVLRMINPARC=10 EMVLRMINSAQUE=0 EMATIVO=S EMCNSMARG=N EMRSVMARG=N " +
            "EMMRGEXCLUSIV=N EMDTCAD=2020-01-01 EMLAYOUT=PADR EMDIACORTE=20 EMDIAREPASSE=5 EMDIAVCTO=10 EMFXCAR=0 EMTAMMATR=0 " +
            "EMCODEXT= EMCODCONV= EMPLTIDADEPRD=S EMTPAVERB= EMTPDIAVCTO=DC EMQTDOPER=0 EMTPQTDOPER=1 EMPROCMAR= EMCODVERBA= " +
            "EMCODSERV= EMCODCLI= EMCODEXTRA= EMPAEXTRA= EMUSUGESTORA= EMSENHAGESTORA= EMCOMPLETARMATR=N EMQTDESERVID=0 EMCALCMANU=N";

        /// <summary>
        /// A table of text columns, one row a string of pairs; the columns are those of the first row.
        /// </summary>
        public static DataTable Tabela(params string[] pLinhas)
        {
            // Columns are created only from the first row and typed string, so a later row with a
            // key the first one lacked fails on row[par.Key]. A row may omit keys, which leaves
            // those cells DBNull.
            var tabela = new DataTable();
            foreach (string linha in pLinhas)
            {
                Dictionary<string, string> pares = Pares(linha);
                if (tabela.Columns.Count == 0)
                {
                    foreach (string coluna in pares.Keys) tabela.Columns.Add(coluna, typeof(string));
                }
                DataRow row = tabela.NewRow();
                // The literal NULL becomes DBNull, while an empty value such as BCNOMEBANCO= stays
                // an empty string.
                foreach (var par in pares) row[par.Key] = par.Value == "NULL" ? DBNull.Value : par.Value;
                tabela.Rows.Add(row);
            }
            return tabela;
        }

        /// <summary>
        /// An empty table, for a result set with no rows.
        /// </summary>
        public static DataTable Vazia()
        {
            var tabela = new DataTable();
            // One text column and no rows.
            tabela.Columns.Add("X", typeof(string));
            return tabela;
        }

        /// <summary>
        /// The product's four result sets: the product, its card, its card age brackets and its
        /// withdrawal age brackets.
        /// </summary>
        public static void GravarProduto(DadosTeste pDados, string pTrocas = "", string pIdadesCartao = "PICODPRD=10 PIIDADEMAX=100 PIFATORRMC=27 PIVLROPERMAX=20000", string pIdadesSaque = null)
        {
            // pTrocas is appended after the base row, so its pairs replace the same keys; for
            // example, PRVLRSEG=1 in a test overrides the base 0. Without withdrawal brackets the
            // fourth set is empty.
            pDados.Procedure("IXTEREN_SP_PRODUTOS_CONSULTAR_V16", Tabela(LinhaProduto + " " + pTrocas), Tabela(LinhaProdutoCartao),
                Tabela(pIdadesCartao), pIdadesSaque == null ? Vazia() : Tabela(pIdadesSaque));
        }

        /// <summary>
        /// The employer, its age brackets and its card settings (RMC as a percentage of the margin).
        /// </summary>
        public static void GravarEmpregador(DadosTeste pDados, string pTrocas = "", string pIdades = "EIIDADEMAX=100 EIFATORRMC=27 EIVLROPERMAX=20000", string pCartao = "ECPRCRMC=100 ECTIPVLRRMC=P")
        {
            // A null pIdades gives an empty age set. The card row always starts with ECCODEMPR=5,
            // which a pair in pCartao can still replace.
            pDados.Procedure("IXTEREN_SP_EMPREGADOR_CONSULTA_V20", Tabela(LinhaEmpregador + " " + pTrocas), pIdades == null ? Vazia() : Tabela(pIdades));
            pDados.Procedure("IXTEREN_SP_EMPREGADOR_CARTAO_CONSULTA_V2", Tabela("ECCODEMPR=5 " + pCartao));
        }

        /// <summary>
        /// Financing table 9 (T9): terms 1 to 12 with a minimum withdrawal of 300, for product 10's
        /// parcelled withdrawal (or the proposal type and minimums the changes give).
        /// </summary>
        public static void GravarTabFin(DadosTeste pDados, string pTrocasProduto = "")
        {
            // Five result sets: the table header, its single term band, the product link, then two
            // empty sets. pTrocasProduto changes the product link row, as TPTPPROP=7
            // TPVLRMINLIB=500 does for the refinancing check.
            pDados.Procedure("IXTEREN_SP_TABFIN_CONSULTAR_ID_V6",
                Tabela("TFIDTAB=9 TFCODTAB=T9 TFNOMETAB=Tabela TFATIVO=A TFDTCAD=2026-01-01 TFUSUCAD=ana TFDTVIGINI=2026-01-01 TFDTVIGFIM=2030-01-01 TFNRCESS= TFOBSERVACAO="),
                Tabela("TTPRZINI=1 TTPRZFIM=12 TTTAXA=2.5 TTVLRMINSAQ=300 TTTXCESS=0 TTTXCESS2=0 TTPERCCMSS=0"),
                Tabela("TPTPPROP=6 TPCODPROD=10 PRNOMEPROD=Cartao TPTPFORMALIZ=D TPPERCMINLIB=0 TPVLRMINLIB=0 TPQTDPARCPG=0 TPPAGBOLETO=M " + pTrocasProduto),
                Vazia(), Vazia());
        }

        private static Dictionary<string, string> Pares(string pLinha)
        {
            var pares = new Dictionary<string, string>();
            // Empty entries are dropped, so the trailing space left by an empty pTrocas adds no
            // pair.
            foreach (string par in pLinha.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Splitting at the first '=' keeps any later '=' in the value. A pair with no '='
                // makes IndexOf return -1, and Substring then throws.
                int igual = par.IndexOf('=');
                // Assigning through the indexer lets a later pair replace an earlier one instead
                // of throwing on the duplicate key.
                pares[par.Substring(0, igual)] = par.Substring(igual + 1);
            }
            return pares;
        }
    }
}
