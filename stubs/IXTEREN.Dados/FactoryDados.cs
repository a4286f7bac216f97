// Stand-in for the maker's data library IXTEREN.Dados, which can't be had: it hands out data
// objects over the BPOCARTAO database stand-in (DALDadosArquivo), one folder a database.
using System;
using System.IO;

namespace IXTEREN.Dados
{
    public static class FactoryDados
    {
        /// <summary>
        /// Setting that names the folder holding one sub-folder a database.
        /// </summary>
        public const string VARIAVEL_PASTA_DADOS = "IXTEREN_DADOS";

        public static IDALDados CreateDALDados(string pNomeBase)
        {
            return new DALDadosArquivo(Path.Combine(ObterPastaDados(), pNomeBase));
        }

        public static IDALDados CreateDALDados(string pNomeBase, string pCodigoInstalacao)
        {
            return CreateDALDados(pNomeBase);
        }

        public static IDALDados CreateDALDados(string pNomeSistema, string pTipoDeRecuperacaoUsuarioSenhaBase, string pCodigoBackOffice, tpBaseConexao pTpBase)
        {
            return CreateDALDados(pNomeSistema);
        }

        /// <summary>
        /// The folder named by the setting IXTEREN_DADOS; "dados" under the current directory
        /// when it is not set.
        /// </summary>
        private static string ObterPastaDados()
        {
            string pasta = Environment.GetEnvironmentVariable(VARIAVEL_PASTA_DADOS);
            return string.IsNullOrEmpty(pasta) ? Path.Combine(Directory.GetCurrentDirectory(), "dados") : pasta;
        }
    }
}
