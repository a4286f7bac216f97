/*
 * Holds two directory paths as strings, one for NaoPerturbe capture files and one for extraction
 * files.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosNaoPerturbe

    [Serializable]
    public class ParametrosNaoPerturbe
    {
        public string DiretorioArquivoNaoPerturbeCaptura { get; set; }
        public string DiretorioArquivoNaoPerturbeExtracao { get; set; }
    }

    #endregion
}
