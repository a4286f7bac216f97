/*
 * Extension methods map an origin between its domain and DTO forms, putting "0" for a null code
 * and an empty description for a null one; a null source object gets both defaults.
 */
using IXTEREN.Acesso.DML;
using static IXTEREN.Acesso.DML.TiposAcesso;
using IXTEREN.Padrao.DTOs;

namespace IXTEREN.Cartao.Mappers
{
    /// <summary>
    /// Converte Origem → OrigemDTO, e OrigemDTO → Origem.
    /// </summary>
    public static class OrigemMapper
    {
        public static OrigemDTO ToDto(this Origem o) => o is null
            ? new OrigemDTO(codigo: "0", descricao: string.Empty)
            : new OrigemDTO(codigo: o.Codigo ?? "0", descricao: o.Descricao ?? string.Empty);

        /// <summary>
        /// The DTO carries no origin type, so the caller supplies tipo, which is used even when dto
        /// is null.
        /// </summary>
        public static IXTEREN.Acesso.DML.Origem ToDomain(this OrigemDTO dto, TipoOrigem tipo) => dto is null
            ? new IXTEREN.Acesso.DML.Origem("0", string.Empty, tipo)
            : new IXTEREN.Acesso.DML.Origem(dto.Codigo ?? "0", dto.Descricao ?? string.Empty, tipo);
    }
}
