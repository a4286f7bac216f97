// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: the exceptions whose
// message is shown to the user as an error, a warning, or a record not found.
using System;

namespace IXTEREN.Padrao.Exceptions
{
    public class MsgErroException : Exception
    {
        public MsgErroException(string pMensagem) : base(pMensagem)
        {
        }
    }

    public class MsgWarningException : Exception
    {
        public MsgWarningException(string pMensagem) : base(pMensagem)
        {
        }
    }

    public class NotFoundException : Exception
    {
        public NotFoundException(string pMensagem) : base(pMensagem)
        {
        }
    }
}
