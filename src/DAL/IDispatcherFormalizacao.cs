/*
 * Declares the data access for formalization setups and their tags. Each setup names a document
 * and template and has selfie, identification and liveness flags. Tags are added, listed and
 * removed per formalization id.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherFormalizacao
    {
        int IncluirFormalizacao(
            string pNomeFormalizacao, 
            string pNomeDocumento, 
            string pTipoDocumento, 
            string pIDTemplate, 
            string pIDPasta, 
            bool pSelfie, 
            bool pDocumentoIdentificacao, 
            bool pLiveness,
            string pDocumentoAdicional, 
            string pLoginUsuario);
        /// <summary>
        /// A change takes the same fields as an insert except pIDFolder, which it omits, and
        /// identifies the setup by pIDFormalizacao.
        /// </summary>
        void AlterarFormalizacao(
            int pIDFormalizacao,
            string pNomeFormalizacao,
            string pNomeDocumento,
            string pTipoDocumento,
            string pIDTemplate,
            bool pSelfie,
            bool pDocumentoIdentificacao,
            bool pLiveness,
            string pDocumentoAdicional, 
            string pLoginUsuario);
        Formalizacoes ConsultarListaFormalizacao();
        Formalizacao ConsultarFormalizacao(int pIDFormalizacao);
        /// <summary>
        /// A tag is identified by the formalization id together with pChave.
        /// </summary>
        void IncluirFormalizacaoTAG(int pIDFormalizacao, string pChave);
        FormalizacaoTAGs ConsultarTAGsFormalizacao(int pIDFormalizacao);
        void ExcluirFormalizacaoTAG(int pIDFormalizacao, string pChave);
    }
}
