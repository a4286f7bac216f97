/*
 * Declares data access for esteira parameters. It covers listing, single lookup, deletion recorded
 * with the acting login, and insertion with days, user, action, hour and motivo. It also attaches
 * activity numbers to a parameter id and returns a DataSet of proposals stopped in esteiras.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using System.Collections.Generic;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherParametrosEsteira
    {
        List<int> ConsultarAtividadesParametroEsteira(int pIDEsteira);

        ParametrosEsteira ConsultarListaParametrosEsteira();
        
        ParametroEsteira ConsultarParametroEsteira(int pIDEsteira);

        DataSet ConsultarPropostasParadasEsteiras();

        void ExcluirParametrosEsteira(int pIDEsteira, string pLoginUsuario);

        int IncluirParametrosEsteira(int pCodigoEsteira, int pDiasAtividade, 
            string pUsuarioEsteira, TipoAcaoEsteira pAcaoEsteira, string pLoginCadastro,
            string pHoraAcaoEsteira, int pMotivo);

        /// <summary>
        /// Adds one activity number per call against pIDEsteira, and
        /// ConsultarAtividadesParametroEsteira returns the numbers for an id as a List&lt;int&gt;.
        /// </summary>
        void IncluirParametrosEsteiraAtividades(int pIDEsteira, int pNumeroAtividade);
    }
}
