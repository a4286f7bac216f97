// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: the contracts its
// products share for registration records, clients, proposals and their parts.
using System;
using System.Collections.Generic;
using System.Data;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Padrao.Interfaces
{
    /// <summary>
    /// Who registered and last changed a record, and when.
    /// </summary>
    public interface IBaseCadastro
    {
        DateTime DataDeCadastro { get; set; }
        string UsuarioInclusao { get; set; }
        DateTime DataDeAlteracao { get; set; }
        string UsuarioAlteracao { get; set; }
    }

    public interface IBaseCliente
    {
    }

    public interface IBaseProposta
    {
    }

    public interface IPropostaBeneficiario
    {
    }

    public interface IPropostaDocumento
    {
        TipoDocumento TipoDocumento { get; set; }
    }

    public interface IPropostaParcela
    {
    }

    public interface IPropostaService
    {
        IEnumerable<IPropostaDocumento> ConsultarDocumentosProposta(int pNumeroProposta);

        IEnumerable<IPropostaParcela> ConsultarParcelas(int pNumeroProposta);
    }

    public interface IClienteService
    {
    }

    /// <summary>
    /// A source of a CSV export: the data set of what the user may see.
    /// </summary>
    public interface IExtrairDadosCSV
    {
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
