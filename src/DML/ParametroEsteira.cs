/*
 * Declares an empty serializable type and ParametrosEsteira, a serializable List of it that adds
 * nothing beyond List behavior.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametroEsteira

    [Serializable]
    public class ParametroEsteira
    {

    }

    #endregion

    #region Classe ParametrosEsteira

    [Serializable]
    public class ParametrosEsteira : List<ParametroEsteira>
    {
    }

    #endregion
}
