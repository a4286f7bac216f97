using System;

namespace IXTEREN.Cartao.DML
{
    #region Classe Liberacoes

    /// <summary>
    /// Liberações (pagamentos a terceiros) de uma proposta, entregues ao cálculo da simulação.
    /// </summary>
    [Serializable]
    public class Liberacoes
    {
    }

    #endregion
}
