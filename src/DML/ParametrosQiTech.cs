/*
 * Two string settings for QiTech, a URL and an API key.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosQiTech

    [Serializable]
    public class ParametrosQiTech
    {
        public string URLQiTech { get; set; }
        public string ApiKeyQiTech { get; set; }
    }

    #endregion
}
