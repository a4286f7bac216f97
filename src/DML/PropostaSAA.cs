/*
 * Declares an empty serializable type and PropostasSAA, a plain List of it with no added members.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaSAA

    [Serializable]
    public class PropostaSAA
    {

    }

    #endregion

    #region Classe PropostasSAA

    [Serializable]
    public class PropostasSAA : List<PropostaSAA>
    {
    }

    #endregion
}
