/*
 * Serializable type declared with no members, so instances carry no data.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe BigDataResponseDadosBasicos

    [Serializable]
    public class BigDataResponseDadosBasicos
    {

    }

    #endregion
}
