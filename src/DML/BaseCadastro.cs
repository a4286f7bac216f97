/*
 * Holds a record's audit trail: when and by whom it was created and last changed. Each of the four
 * properties reads and writes its own private field with no checks, so callers must set every
 * value themselves.
 */
using System;
using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Runtime serialization stores the private fields below, so renaming them changes the
    /// serialized form.
    /// </summary>
    [Serializable]
    public class BaseCadastro : IBaseCadastro
    {

        /// <summary>
        /// Stays DateTime.MinValue until set; the change date behaves the same way.
        /// </summary>
        private DateTime _dataCadastro;
        /// <summary>
        /// Both user fields stay null until set.
        /// </summary>
        private String _usuarioInclusao;
        private DateTime _dataAlteracao;
        private String _usuarioAlteracao;

        #region Properties

        public DateTime DataDeCadastro
        {
            get
            {
                return _dataCadastro;
            }
            set
            {
                this._dataCadastro = value;
            }
        }

        public String UsuarioInclusao
        {
            get
            {
                return _usuarioInclusao;
            }
            set
            {
                this._usuarioInclusao = value;
            }
        }

        public DateTime DataDeAlteracao
        {
            get
            {
                return _dataAlteracao;
            }
            set
            {
                this._dataAlteracao = value;
            }
        }

        public String UsuarioAlteracao
        {
            get
            {
                return _usuarioAlteracao;
            }
            set
            {
                this._usuarioAlteracao = value;
            }
        }
        #endregion
    }
}
