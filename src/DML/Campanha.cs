/*
 * Serializable record of one campaign belonging to a promoter, plus a list type to hold several.
 * It holds the validity window, the file details, display and viewing flags, and who registered it
 * and when.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Campanha

    [Serializable]
    public class Campanha
    {
        public int ID { get; set; }
        public int CodigoPromotora { get; set; }
        public string Nome { get; set; }
        public int IntervaloExibicao { get; set; }
        public string ExtensaoArquivo { get; set; }
        public string AcessoCampanha { get; set; }
        /// <summary>
        /// Start and end of validity are held as two independent DateTime values.
        /// </summary>
        public DateTime DataVigenciaIni { get; set; }
        public DateTime DataVigenciaFim { get; set; }
        /// <summary>
        /// The type is held both by code and by description text, so both must be set for the
        /// record to be complete.
        /// </summary>
        public int CodigoTipoCampanha { get; set; }
        public string DescricaoTipoCampanha { get; set; }
        public bool Obrigatorio { get; set; }
        public bool Visualizado { get; set; }
        public bool ApenasDownload { get; set; }
        /// <summary>
        /// The file name as first supplied, kept apart from ExtensaoArquivo above.
        /// </summary>
        public string NomeArquivoOriginal { get; set; }
        public DateTime DataCadastro { get; set; }
        public string LoginCadastro { get; set; }
        public string Descricao { get; set; }
    }

    #endregion

    #region Classe Campanhas

    [Serializable]
    public class Campanhas : List<Campanha>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Campanhas() : base() { }
    }

    #endregion
}
