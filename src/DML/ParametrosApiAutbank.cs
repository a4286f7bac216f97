/*
 * Holds string settings under AutBank names: a URL, a client ID and client secret, a webhook URL,
 * and start and end hours kept as unparsed text.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosApiAutbank

    [Serializable]
    public class ParametrosApiAutbank
    {
        public string URLAutBank { get; set; }
        public string ClientIDAutBank { get; set; }
        public string ClientSecretAutBank { get; set; }
        public string URLWebHookAutBank { get; set; }
        public string HoraInicioAutbank { get; set; }
        public string HoraFimAutbank { get; set; }
    }

    #endregion
}
