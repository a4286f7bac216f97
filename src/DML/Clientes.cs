using IXTEREN.Util;
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Clientes

    /// <summary>
    /// Lista de Clientes
    /// </summary>
    /// <remarks>
    /// Utilizado em <see cref="Cliente"/> para WS_BuscaCliente
    /// </remarks>
    [Serializable]
    public class Clientes : List<Cliente>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Clientes() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public Clientes(List<Cliente> pList) : base(pList) { }
    }

    #endregion
}
