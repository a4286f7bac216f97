/*
 * Serializable type declared with no members, so its instances hold no state.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe BigDataResponseEnderecos

    [Serializable]
    public class BigDataResponseEnderecos
    {

    }

    #endregion
}
