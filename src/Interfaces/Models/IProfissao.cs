/*
 * Read-only view of an occupation: numeric id, code, occupation nature, description and external
 * id.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.Interfaces.Models
{
    public interface IProfissao
    {
        int Id { get; }

        string Codigo { get; }

        TiposCartao.NaturezaOcupacao NaturezaOcupacao { get; }

        string Descricao { get; }

        string IdExterno { get; }
    }
}
