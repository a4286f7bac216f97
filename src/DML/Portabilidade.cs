using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// A contract to be ported, marked Serializable so instances can go through binary or session
    /// serialization; every field type must stay serializable too.
    /// </summary>
    [Serializable()]
    public class Portabilidade
    {
        #region Propriedades

        /// <summary>
        /// Identificador único da portabilidade
        /// </summary>
        public int IDPortabilidade { get; set; }

        /// <summary>
        /// Tipo do contrato para portabilidade
        /// </summary>
        public TiposCartao.LayoutConsignacao LayoutConsignacao { get; set; }

        /// <summary>
        /// CPF do Cliente
        /// </summary>
        public string CPF { get; set; }

        /// <summary>
        /// Matrícula do Cliente
        /// </summary>
        public string Matricula { get; set; }

        /// <summary>
        /// Nome Completo do Cliente
        /// </summary>
        public string NomeCliente { get; set; }

        /// <summary>
        /// Número do contrato a portar
        /// </summary>
        public string NumeroContrato { get; set; }

        /// <summary>
        /// Quantidade de parcelas em aberto (a vencer)
        /// </summary>
        public int QuantidadeParcelas { get; set; }

        /// <summary>
        /// Valor das parcelas
        /// </summary>
        public double ValorParcela { get; set; }

        /// <summary>
        /// Saldo Devedor do Contrato
        /// </summary>
        public double SaldoContrato { get; set; }

        /// <summary>
        /// Vencimento da Última Parcela
        /// </summary>
        public DateTime DataVencimento { get; set; }
        #endregion
    }

    /// <summary>
    /// Serializable list of portability contracts; the list constructor copies the items, not the
    /// list it is given.
    /// </summary>
    [Serializable()]
    public class Portabilidades : List<Portabilidade>
    {
        public Portabilidades() { }
        public Portabilidades(List<Portabilidade> pList) : base(pList) { }
    }
}
