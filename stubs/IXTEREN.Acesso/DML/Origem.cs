// Stand-in for the maker's access library IXTEREN.Acesso, which can't be had: an origin (promoter,
// employer, store...) that a user or a record belongs to.
using System;

namespace IXTEREN.Acesso.DML
{
    [Serializable]
    public class Origem
    {
        public Origem()
        {
        }

        public Origem(string pCodigo, string pDescricao, TiposAcesso.TipoOrigem pTipoOrigem)
        {
            Codigo = pCodigo;
            Descricao = pDescricao;
            TipoOrigem = pTipoOrigem;
        }

        public string Codigo { get; set; }

        public virtual string Descricao { get; set; }

        public TiposAcesso.TipoOrigem TipoOrigem { get; set; }

        /// <summary>
        /// "Codigo - Descricao".
        /// </summary>
        public virtual string CodigoEDescricao
        {
            get { return Codigo + " - " + Descricao; }
        }
    }
}
