using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// One observation entry for a promoter, recording who added it, when, and the action taken.
    /// </summary>
    [Serializable()]
    public class PromotoraObservacao
    {
        /// <summary>
        /// CodigoPromotora with Sequencial identifies an entry; the sequence is counted per
        /// promoter.
        /// </summary>
        private int _codigoPromotora;
        private int _sequencial;
        private string _observacao;
        private DateTime _dataObservacao;
        private int _codigoUsuario;
        private string _loginUsuario;
        private string _acao;

        /// <summary>
        /// Código da Promotora
        /// </summary>
        public int CodigoPromotora
        {
            get { return this._codigoPromotora; }
            set { this._codigoPromotora = value; }
        }

        /// <summary>
        /// Sequencial a partir do Código da Promotora
        /// </summary>
        public int Sequencial
        {
            get { return this._sequencial; }
            set { this._sequencial = value; }
        }

        /// <summary>
        /// Observação
        /// </summary>
        public string Observacao
        {
            get { return this._observacao; }
            set { this._observacao = value; }
        }

        /// <summary>
        /// Data do Registro da Observação
        /// </summary>
        public DateTime DataObservacao
        {
            get { return this._dataObservacao; }
            set { this._dataObservacao = value; }
        }

        /// <summary>
        /// Código do usuário que realizou a inclusão da observação
        /// </summary>
        public int CodigoUsuario
        {
            get { return this._codigoUsuario; }
            set { this._codigoUsuario = value; }
        }

        /// <summary>
        /// Login do usuário que realizou a inclusão da observação
        /// </summary>
        public string LoginUsuario
        {
            get { return this._loginUsuario; }
            set { this._loginUsuario = value; }
        }

        /// <summary>
        /// Ação realizada na inclusão de observação. Alteração de Status, Alteração de Promotora, Informação, etc...
        /// </summary>
        public string Acao
        {
            get { return this._acao; }
            set { this._acao = value; }
        }
    }

    /// <summary>
    /// Serializable list of observations; the list constructor copies the items.
    /// </summary>
    [Serializable()]
    public class PromotoraObservacoes : System.Collections.Generic.List<PromotoraObservacao>
    {
        public PromotoraObservacoes() { }
        public PromotoraObservacoes(System.Collections.Generic.List<PromotoraObservacao> pList) : base(pList) { }
    }
}
