/*
 * Loads the system's parameter record from the database and rewrites its age-based risk limits,
 * all through stored procedures called via AcessoTabelasIXTEREN. ConsultarParametros runs one
 * procedure and reads two result tables. The first row of table 0 fills a Parametros object and
 * its many per-integration sub-objects, column by column. The rows of table 1 fill the list of
 * age/maximum-value limits. AtualizarParametros replaces those limits by deleting all of them and
 * then inserting the supplied ones one by one. ConsultarParametrosRiscoIdade reads the same limits
 * on their own, without the general settings. The methods keep no state between calls; each builds
 * its result from a fresh DataSet.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Util.DAL;
using System;
using System.Collections.Generic;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data-access class for parameters; every database call goes through AcessoTabelasIXTEREN with
    /// a procedure name and an object array passed by reference.
    /// </summary>
    internal class DispatcherParametros : DispatcherBaseJD
    {
        /// <summary>
        /// Stored procedure names used as the only link to the database routines; changing a
        /// procedure name in the database means changing the matching constant here, since nothing
        /// else in the class refers to the routines.
        /// </summary>
        private const string PROC_PARAMETROS_CONSULTAR = "IXTEREN_SP_PARAMETROS_CONSULTAR_V39";
        private const string PROC_PARAMETROS_RISCOIDADE_EXCLUIR = "IXTEREN_SP_PARAMETROS_RISCOIDADE_EXCLUIR_V1";
        private const string PROC_PARAMETROS_RISCOIDADE_INCLUIR = "IXTEREN_SP_PARAMETROS_RISCOIDADE_INCLUIR_V1";
        private const string PROC_PARAMETROS_ATUALIZAR = "IXTEREN_SP_PARAMETROS_ATUALIZAR_V9";
        private const string PROC_PARAMETROS_TI_ATUALIZAR = "IXTEREN_SP_PARAMETROS_TI_ATUALIZAR_V32";
        private const string PROC_PARAMETROS_RISCOIDADE_CONSULTAR = "IXTEREN_SP_PARAMETROS_RISCOIDADE_CONSULTAR_V1";

        /// <summary>
        /// Returns null only when both result tables are empty; otherwise returns a Parametros
        /// whose parts depend on which tables had rows.
        /// </summary>
        public Parametros ConsultarParametros()
        {
            // The procedure takes no inputs, but the helper needs an array by reference, so an
            // empty one is passed.
            object[] parms = { };

            // The result set is expected to hold at least two tables: index 0 with the settings
            // row, index 1 with the risk limits. With fewer tables, the access to Tables[1] below
            // throws.
            DataSet lDataSet = AcessoTabelasIXTEREN.ObterRegistros(PROC_PARAMETROS_CONSULTAR, ref parms);

            Parametros lParametros = null;

            // Only the first row of table 0 is read. Any further rows are ignored, so the
            // procedure is expected to return a single settings row.
            if (lDataSet.Tables[0].Rows.Count > 0)
            {
                // All sub-objects are created before any column is copied, because each assignment
                // below writes through one of them. Dropping one of these lines makes the first
                // assignment that uses it throw a NullReferenceException. When table 0 is empty,
                // none of them are created, so callers must allow for null sub-objects.
                lParametros = new Parametros();
                lParametros.parametrosWebservicefuncao = new ParametrosWebServiceFuncao();
                lParametros.Gerais = new ParametrosGerais();
                lParametros.parametrosCodigoLiberacao = new ParametrosCodigoLiberacao();
                lParametros.parametrosSsa = new ParametrosSaa();
                lParametros.parametrosBpo = new ParametrosBpo();
                lParametros.parametrosAvancard = new ParametrosAvancard();
                lParametros.parametrosMaxima = new ParametrosMaxima();
                lParametros.parametrosSaaSiape = new ParametrosSaaSiape();
                lParametros.parametrosFormalizacaodigital = new ParametrosFormalizacaoDigital();
                lParametros.parametrosNaoperturbe = new ParametrosNaoPerturbe();
                lParametros.parametrosCredilink = new ParametrosCredilink();
                lParametros.parametrosLecca = new ParametrosLecca();
                lParametros.parametrosVortx = new ParametrosVortx();
                lParametros.parametrosCerq = new ParametrosCerq();
                lParametros.parametrosKdb = new ParametrosKdb();
                lParametros.parametrosMcc = new ParametrosMcc();
                lParametros.parametrosNeoconsig = new ParametrosNeoConsig();
                lParametros.parametrosD4sign = new ParametrosD4sign();
                lParametros.parametrosClicksign = new ParametrosClicksign();
                lParametros.parametrosBigdata = new ParametrosBigdata();
                lParametros.parametrosCartos = new ParametrosCartos();
                lParametros.parametrosAutbank = new ParametrosApiAutbank();
                lParametros.parametrosUy3 = new ParametrosUy3();
                lParametros.parametrosCdcbank = new ParametrosCdcBank();
                lParametros.parametrosZetra = new ParametrosZetra();
                lParametros.parametrosConsigfacil = new ParametrosConsigFacil();
                lParametros.parametrosUnico = new ParametrosUnico();
                lParametros.parametrosQitech = new ParametrosQiTech();
                lParametros.parametrosQisign = new ParametrosQiSign();
                lParametros.parametrosCip = new ParametrosCip();
                lParametros.parametrosMonbank = new ParametrosMonbank();
                lParametros.parametrosCcb = new ParametrosCcb();
                lParametros.parametrosPeak = new ParametrosPeak();
                lParametros.parametrosRamam = new ParametrosRamam();
                lParametros.parametrosRms = new ParametrosRms();
                lParametros.parametrosSafeconsig = new ParametrosSafeConsig();
                lParametros.parametrosBanktools = new ParametrosBankTools();
                lParametros.parametrosBmp = new ParametrosBmp();
                lParametros.parametrosWsLanlaLor = new ParametrosWsLanlaLor();
                // Each indexer access needs the named column to exist in the result set, or the
                // DataRow throws. Convert.ToString turns a database NULL (DBNull) into an empty
                // string, so text settings come back as "" rather than null. The assignments are
                // independent of each other, so their order here does not matter.
                lParametros.parametrosWebservicefuncao.URLWsAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLWSAUT"]);
                lParametros.parametrosWebservicefuncao.UsuarioWsAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUWSAUT"]);
                lParametros.parametrosWebservicefuncao.TokenWsAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKEN"]);
                // The flag is true only for the exact text "S". Lowercase "s", NULL (read as "")
                // or any other value gives false.
                lParametros.parametrosWebservicefuncao.OperadorCertificadoWsAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAOPCERTWSAUT"]) == "S";
                lParametros.Gerais.ConvenioConsultaRefin = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACODCONVREFIN"]);
                lParametros.parametrosCodigoLiberacao.CodigoLiberacaoCliente = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACODLIBCLI"]);
                lParametros.parametrosCodigoLiberacao.CodigoLiberacaoTransf = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACODLIBTRANSF"]);
                lParametros.parametrosCodigoLiberacao.CodigoLiberacaoTransfCartaSaldo = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACODLIBTRANSFC"]);
                lParametros.parametrosCodigoLiberacao.CodigoLiberacaoRefin = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACODLIBREFIN"]);
                lParametros.Gerais.CodigoBaixaRefin = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACODBXREFIN"]);
                // Values are copied as raw strings with no trimming or validation; credentials and
                // URLs keep whatever form the column holds.
                lParametros.parametrosSsa.URLSAA = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLSAA"]);
                lParametros.parametrosSsa.UsuarioSAA = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUSAA"]);
                lParametros.parametrosSsa.SenhaSAA = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHASAA"]);
                lParametros.parametrosBpo.NomeBancoBPO = Convert.ToString(lDataSet.Tables[0].Rows[0]["PABANCOBPO"]);
                lParametros.parametrosAvancard.NomeBancoAvancard = Convert.ToString(lDataSet.Tables[0].Rows[0]["PABANCOAVN"]);
                lParametros.parametrosBpo.URLDigitalBPO = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLDIGBPO"]);
                lParametros.parametrosBpo.URLBPO = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLBPO"]);
                lParametros.parametrosBpo.UsuarioBPO = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUBPO"]);
                lParametros.parametrosBpo.SenhaBPO = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHABPO"]);
                lParametros.parametrosMaxima.URLMaximaAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLAUTMAX"]);
                lParametros.parametrosMaxima.UsuarioMaximaAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUAUTMAX"]);
                lParametros.parametrosMaxima.SenhaMaximaAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHAAUTMAX"]);
                lParametros.parametrosMaxima.AutorizacaoMaximaAutorizador = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACHVAUTMAX"]);
                lParametros.parametrosMaxima.URLMaximaConsignado = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLMAXCONSIG"]);
                lParametros.parametrosMaxima.ClientIDMaximaConsignado = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAMAXCONSIGCID"]);
                lParametros.parametrosMaxima.UsuarioMaximaConsignado = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAMAXCONSIGUSER"]);
                lParametros.parametrosMaxima.SenhaMaximaConsignado = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAMAXCONSIGKEY"]);
                lParametros.parametrosMaxima.URLMaximaCard = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLMAXCARD"]);
                lParametros.parametrosMaxima.UsuarioMaximaCard = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUMAXCARD"]);
                lParametros.parametrosSaaSiape.URLSAASiape = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLSIAPE"]);
                lParametros.parametrosSaaSiape.UsuarioSAASiape = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUSIAPE"]);
                lParametros.parametrosSaaSiape.SenhaSAASiape = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHASIAPE"]);
                lParametros.parametrosFormalizacaodigital.URLKapMug = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLKAPMUG"]);
                lParametros.parametrosFormalizacaodigital.UsuarioKapMug = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUKAPMUG"]);
                lParametros.parametrosFormalizacaodigital.SenhaKapMug = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHAKAPMUG"]);
                lParametros.parametrosNaoperturbe.DiretorioArquivoNaoPerturbeCaptura = Convert.ToString(lDataSet.Tables[0].Rows[0]["PADIRARQNPCAPT"]);
                lParametros.parametrosNaoperturbe.DiretorioArquivoNaoPerturbeExtracao = Convert.ToString(lDataSet.Tables[0].Rows[0]["PADIRARQNPEXTRACT"]);
                lParametros.parametrosCredilink.URLCrediLink = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLCREDILINK"]);
                lParametros.parametrosCredilink.UsuarioCrediLink = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUCREDILINK"]);
                lParametros.parametrosCredilink.SenhaCrediLink = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHACREDILINK"]);
                lParametros.parametrosCredilink.SiglaCrediLink = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASIGLACREDILINK"]);
                lParametros.parametrosLecca.URLApiLecca = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLAPILECCA"]);
                lParametros.parametrosLecca.TokenLecca = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKENLECCA"]);
                lParametros.parametrosVortx.URLApiVortX = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLVORTX"]);
                lParametros.parametrosVortx.TokenVortX = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKENVORTX"]);
                lParametros.parametrosCerq.URLCERQ = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLCERQ"]);
                lParametros.parametrosCerq.URLTOKENCERQ = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLTOKENCERQ"]);
                lParametros.parametrosCerq.ClientIDCERQ = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTIDCERQ"]);
                lParametros.parametrosCerq.ClientSecretCERQ = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTSECRETCERQ"]);
                lParametros.parametrosKdb.URLKDB = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLKDB"]);
                lParametros.parametrosKdb.ClientIDKDB = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTIDKDB"]);
                lParametros.parametrosKdb.UsuarioKDB = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSERKDB"]);
                lParametros.parametrosKdb.SenhaKDB = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHAKDB"]);
                lParametros.parametrosKdb.URLPWAKDB = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLPWAKDB"]);
                lParametros.parametrosKdb.ApiKeyPWAKDB = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAKEYPWAKDB"]);
                lParametros.parametrosKdb.URLKDB_BMP = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLKDBBMP"]);
                lParametros.parametrosMcc.URLApiCessaoMCC = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLCESSMCC"]);
                lParametros.parametrosMcc.TokenCessaoMCC = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKENCESSMCC"]);
                // Although this line sits among another group's fields, it writes to the same
                // sub-object as the earlier PAURLKDB lines; only the target property matters, not
                // the position.
                lParametros.parametrosKdb.URLKMargem = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLKMARGEM"]);
                lParametros.parametrosBmp.URLBMP = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLBMP"]);
                lParametros.parametrosBmp.URLBMPReports = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLBMPREP"]);
                lParametros.parametrosBmp.ClientIDBMP = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTIDBMP"]);
                lParametros.parametrosBmp.ClientIDBMP2 = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTIDBMP2"]);
                lParametros.parametrosBmp.URLJWTBMP = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLJWTBMP"]);
                lParametros.parametrosBmp.URLTokenBMP = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLTKBMP"]);
                lParametros.parametrosNeoconsig.URLNeoConsig = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLNEOCONSIG"]);
                lParametros.parametrosNeoconsig.ClientIdNeoConsig = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTIDNEOCONSIG"]);
                lParametros.parametrosNeoconsig.ClientSecretNeoConsig = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTSECRETNEOCONSIG"]);
                lParametros.parametrosD4sign.URLD4Sign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLD4SIGN"]);
                lParametros.parametrosD4sign.APIKEYD4Sign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAPIKEYD4SIGN"]);
                lParametros.parametrosD4sign.CryptKeyD4Sign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACRYPTKEYD4SIGN"]);
                lParametros.parametrosD4sign.IDCofreD4Sign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAIDSAFED4SIGN"]);
                lParametros.parametrosClicksign.URLClickSign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLCKSIGN"]);
                lParametros.parametrosClicksign.APIKEYClickSign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAPIKEYCKSIGN"]);
                lParametros.parametrosClicksign.CryptKeyClickSign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACRYPTKEYCKSIGN"]);
                lParametros.parametrosClicksign.IDCofreClickSign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAIDSAFECKSIGN"]);
                lParametros.parametrosCartos.URLCartos = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLCARTOS"]);
                lParametros.parametrosCartos.URLTokenCartos = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLTKCARTOS"]);
                lParametros.parametrosCartos.UsuarioCartos = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSERCARTOS"]);
                lParametros.parametrosCartos.SenhaCartos = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHACARTOS"]);
                lParametros.parametrosCartos.TemplateIDCartos = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACCBIDCARTOS"]);
                lParametros.parametrosBigdata.URLBigData = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLBIGDATA"]);
                lParametros.parametrosBigdata.UsuarioBigData = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSERBIGDATA"]);
                lParametros.parametrosBigdata.SenhaBigData = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHABIGDATA"]);
                // Same NULL-to-empty conversion as the lines above; the extra semicolons on this
                // and the next lines are empty statements and change nothing.
                lParametros.parametrosBigdata.TokenBigData = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKENBIGDATA"]); ;
                lParametros.parametrosAutbank.URLAutBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLAUTBK"]); ;
                lParametros.parametrosAutbank.ClientIDAutBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTIDAUTBK"]); ;
                lParametros.parametrosAutbank.ClientSecretAutBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PACLIENTSECRETAUTBK"]);
                lParametros.parametrosAutbank.URLWebHookAutBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLWHOOKAUTBK"]); ;
                lParametros.parametrosUy3.URLUY3 = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLUY3"]);
                lParametros.parametrosUy3.BasicTokenUY3 = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKENUY3"]);
                lParametros.parametrosCdcbank.URLCDCBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLCDCBANK"]);
                lParametros.parametrosCdcbank.UsuarioCDCBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUCDCBANK"]);
                lParametros.parametrosCdcbank.SenhaCDCBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHACDCBANK"]);
                lParametros.parametrosCdcbank.TemplateCDCBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATEMPLATECDC"]);
                lParametros.parametrosZetra.UsuarioZetra = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUZETRA"]);
                lParametros.parametrosZetra.SenhaZetra = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHAZETRA"]);
                lParametros.parametrosZetra.URLZetra = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLZETRA"]);
                lParametros.parametrosConsigfacil.UsuarioFacil = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUFACIL"]);
                lParametros.parametrosConsigfacil.SenhaFacil = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHAFACIL"]);
                lParametros.parametrosConsigfacil.URLFacil = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLFACIL"]);
                lParametros.parametrosUnico.URLUnicoAccessToken = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLUNICOACCESSTOKEN"]);
                lParametros.parametrosUnico.URLUnicoApi = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLUNICOAPI"]);
                lParametros.parametrosUnico.URLJWTApi = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLUNICOJWT"]);
                lParametros.parametrosUnico.ApiKeyUnico = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUNICOAPIK"]);
                lParametros.parametrosUnico.TemplateUnico = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUNICOTEMPLATE"]);
                lParametros.parametrosQitech.URLQiTech = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLQITECH"]);
                lParametros.parametrosQitech.ApiKeyQiTech = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAPIKEYQITECH"]);
                lParametros.parametrosQisign.URLQiSign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLQISIGN"]);
                lParametros.parametrosQisign.ApiKeyQiSign = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAPIKEYQISIGN"]);
                // Start and end hours are kept as strings, and nothing here parses them. Any time
                // format check falls to the code that reads these properties.
                lParametros.parametrosAutbank.HoraInicioAutbank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAHORAINIAUTBANK"]);
                lParametros.parametrosAutbank.HoraFimAutbank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAHORAFIMAUTBANK"]);
                lParametros.parametrosCip.URLApiCip = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLCIPAPI"]);
                // Normalises the column to exactly two values. "DU" stays "DU", and every other
                // value, including NULL read as "" or lowercase "du", becomes "DC".
                lParametros.Gerais.EsteiraAutomaticaAcionamentoDUDC = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAESTAUTDUDC"]) == "DU" ? "DU" : "DC";
                lParametros.parametrosMonbank.URLMonBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLMONBANK"]);
                lParametros.parametrosMonbank.ApiKeyMonBank = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAPIKEYMONBANK"]);
                lParametros.parametrosCcb.CCBZIP_AWSAccessKey = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAWSACCESSKEY"]);
                lParametros.parametrosCcb.CCBZIP_AWSSecretKey = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAWSSECRETKEY"]);
                lParametros.parametrosCcb.CCBZIP_AWSRegion = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAWSREGION"]);
                // Unlike the "S" flag above, this setting is kept as raw text, so callers compare
                // the string themselves.
                lParametros.parametrosCcb.CCBZIP_Ativo = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAAWSATIVO"]);
                lParametros.parametrosPeak.UrlPeak = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLPEAK"]);
                lParametros.parametrosPeak.UsuarioPeak = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSERPEAK"]);
                lParametros.parametrosPeak.SenhaPeak = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHAPEAK"]);
                lParametros.parametrosPeak.UrlAPIPEAK = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLWSAPIPEAK"]);
                lParametros.parametrosRamam.UrlRamam = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLRAMAM"]);
                lParametros.parametrosRamam.TokenRamam = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKENRAMAM"]);
                lParametros.parametrosRms.URLRmsSys = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLRMSSYS"]);
                lParametros.parametrosRms.TokenRmsSys = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATOKENRMSSYS"]);
                // Convert.ToInt32 throws InvalidCastException on a database NULL, so this column
                // and the next must be non-null, or the whole call fails with no partial result. A
                // numeric or numeric-string value converts; for example, 12 in the column gives
                // 12.
                lParametros.Gerais.CodContrPlano = Convert.ToInt32(lDataSet.Tables[0].Rows[0]["PACODCONTRPLANO"]);
                lParametros.Gerais.CodCliente = Convert.ToInt32(lDataSet.Tables[0].Rows[0]["PACODCLIENTE"]);
                lParametros.parametrosRms.RmsTipoPlano = Convert.ToString(lDataSet.Tables[0].Rows[0]["PATIPOPLANO"]);
                lParametros.parametrosSafeconsig.URLSafeConsig = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLSAFECONSIG"]);
                lParametros.parametrosBanktools.URLBankTools = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAURLBANKTOOLS"]);
                lParametros.parametrosBanktools.UsuarioBankTools = Convert.ToString(lDataSet.Tables[0].Rows[0]["PAUSUBANKTOOLS"]);
                lParametros.parametrosBanktools.SenhaBankTools = Convert.ToString(lDataSet.Tables[0].Rows[0]["PASENHABANKTOOLS"]);
                lParametros.Gerais.ValorMaximoCPF = Convert.ToDouble(lDataSet.Tables[0].Rows[0]["PAVLRMAXCPF"]);
                // These five columns are guarded by ExisteCampo, so a result set without them
                // still loads. Missing text fields default to string.Empty, and missing codes to
                // 0.
                lParametros.parametrosWsLanlaLor.URLWsLanlaLor = lDataSet.Tables[0].Rows[0].ExisteCampo("PAURLWSBKS") ? lDataSet.Tables[0].Rows[0].FieldToString("PAURLWSBKS") : string.Empty;
                lParametros.parametrosWsLanlaLor.UsuarioWsLanlaLor = lDataSet.Tables[0].Rows[0].ExisteCampo("PAUSUWSBKS") ? lDataSet.Tables[0].Rows[0].FieldToString("PAUSUWSBKS") : string.Empty;
                lParametros.parametrosWsLanlaLor.SenhaWsLanlaLor = lDataSet.Tables[0].Rows[0].ExisteCampo("PASENHAWSBKS") ? lDataSet.Tables[0].Rows[0].FieldToString("PASENHAWSBKS") : string.Empty;
                // FieldToInt is used only after ExisteCampo confirms the column; the default of 0
                // applies only when ExisteCampo reports it absent.
                lParametros.parametrosWsLanlaLor.CodPromotoraWsLanlaLor = lDataSet.Tables[0].Rows[0].ExisteCampo("PACODPROMWSBKS") ? lDataSet.Tables[0].Rows[0].FieldToInt("PACODPROMWSBKS") : 0;
                lParametros.parametrosWsLanlaLor.CodPontoDeVendaWsLanlaLor = lDataSet.Tables[0].Rows[0].ExisteCampo("PACODPDVWSBKS") ? lDataSet.Tables[0].Rows[0].FieldToInt("PACODPDVWSBKS") : 0;
            }

            // Table 1 is read whether or not table 0 had a row, so the limits can load without the
            // general settings.
            if (lDataSet.Tables[1].Rows.Count > 0)
            {
                // When the settings row was missing, a bare Parametros is created here. It carries
                // only LimitesRiscoMaximo, and every sub-object assigned in the block above stays
                // unset.
                if (lParametros == null)
                {
                    lParametros = new Parametros();
                }

                // A new list is assigned each call. When table 1 is empty, this line is skipped,
                // and LimitesRiscoMaximo is whatever Parametros sets by itself.
                lParametros.LimitesRiscoMaximo = new List<ParametroRiscoMaximo>();

                // One limit is added per row, in the order the procedure returns them, with no
                // sorting or duplicate removal.
                foreach (DataRow item in lDataSet.Tables[1].Rows)
                {
                    // Each row maps directly. For example, PRIDADEMAX 70 and PRVLROPERMAX 15000.50
                    // give IdadeMaxima 70 and ValorMaximoOperacao 15000.5. A NULL in either column
                    // throws.
                    lParametros.LimitesRiscoMaximo.Add(new ParametroRiscoMaximo()
                    {
                        IdadeMaxima = Convert.ToInt32(item["PRIDADEMAX"]),
                        ValorMaximoOperacao = Convert.ToDouble(item["PRVLROPERMAX"])
                    });
                }
            }

            // Four outcomes: null when both tables are empty; full settings with limits; full
            // settings without a list assigned here; or limits only with no sub-objects.
            return lParametros;
        }

        /// <summary>
        /// Replaces the stored risk limits with the given list rather than merging them: whatever
        /// was stored before is gone once the delete runs.
        /// </summary>
        public void AtualizarParametros(List<ParametroRiscoMaximo> pParametros)
        {
            object[] parms = { };

            // The delete runs first, with no inputs, so that the inserts below rebuild the set
            // from nothing. Running the inserts first would leave the new rows wiped out by the
            // delete.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PARAMETROS_RISCOIDADE_EXCLUIR, ref parms);

            // A null list is not an error. The delete has already run, so passing null or an empty
            // list leaves no limits stored.
            if (pParametros != null)
            {
                // Limits are inserted in list order, one procedure call each. Duplicates in the
                // list are sent as they are, since this loop does not check them.
                foreach (ParametroRiscoMaximo i in pParametros)
                {
                    // A new array is built for every row, because the helper takes it by
                    // reference. The values are positional, age first and then maximum value; for
                    // example, {70, 15000.5} for a 70-year limit.
                    parms = new object[]
                    {
                        i.IdadeMaxima,
                        i.ValorMaximoOperacao
                    };
                    AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PARAMETROS_RISCOIDADE_INCLUIR, ref parms);
                }
            }
        }

        public void AtualizarParametrosTI(Parametros pParametros)
        {
            object[] parms = {
                              };
        }

        /// <summary>
        /// Reads only the age/value limits through their own procedure, without the general
        /// settings, and builds them from table 0 of its own result set.
        /// </summary>
        public Parametros ConsultarParametrosRiscoIdade()
        {
            // No inputs are needed; the empty array just satisfies the by-reference parameter of
            // the helper.
            object[] parms = { };

            DataSet lDataSet = AcessoTabelasIXTEREN.ObterRegistros(PROC_PARAMETROS_RISCOIDADE_CONSULTAR, ref parms);

            Parametros lParametros = null;

            // With no rows, the method returns null rather than an empty list, so callers must
            // check for null before reading LimitesRiscoMaximo.
            if (lDataSet.Tables[0].Rows.Count > 0)
            {
                // The returned Parametros carries only LimitesRiscoMaximo; its settings
                // sub-objects are not created here, unlike in ConsultarParametros.
                lParametros = new Parametros();

                lParametros.LimitesRiscoMaximo = new List<ParametroRiscoMaximo>();

                foreach (DataRow item in lDataSet.Tables[0].Rows)
                {
                    // Same row mapping as ConsultarParametros: PRIDADEMAX becomes IdadeMaxima and
                    // PRVLROPERMAX becomes ValorMaximoOperacao. A NULL in either column throws,
                    // and a missing column makes the DataRow indexer throw.
                    lParametros.LimitesRiscoMaximo.Add(new ParametroRiscoMaximo()
                    {
                        IdadeMaxima = Convert.ToInt32(item["PRIDADEMAX"]),
                        ValorMaximoOperacao = Convert.ToDouble(item["PRVLROPERMAX"])
                    });
                }
            }

            // Returns either null or an object holding at least one limit, since the list is only
            // created when rows exist.
            return lParametros;
        }
    }
}
