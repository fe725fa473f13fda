using System;

namespace Infrastructure
{
    /// <summary>
    /// 命令结果. The code spells three states many ways: every name is one of
    /// unset (-1, a new Context), success (0) and failure (1).
    /// </summary>
    public enum CommandResult
    {
        None = -1,
        Success = 0,
        Failure = 1,

        Unknown = None, Unknow = None, Unkown = None, Undefined = None, Invalid = None, Uncertained = None,
        Ready = None, Running = None, PleaseWait = None, Progressing = None, Undo = None, Null = None,
        ActivatedHandler = None, Pending = None, Default = None,

        OK = Success, Ok = Success, Succeed = Success, Succeeded = Success, Successful = Success,
        Successfully = Success, SUCCESS = Success, RS_OK = Success, Done = Success, Yes = Success,
        Cancel = Success, Incomplete = Success, Forbid = Success,

        Fail = Failure, Failed = Failure, Error = Failure, ERROR = Failure, Exception = Failure, No = Failure
    }
}
