/*
 * Error codes and the exception that carries them. ControllerException holds one
 * ControllerExceptionEnum value, which can be changed after construction, and a custom message
 * that stays empty unless the second constructor is used. Neither constructor passes that text to
 * the base exception's Message.
 */
using System;

namespace RenbeTra.ObjectModel.Exceptions
{
    public enum ControllerExceptionEnum 
    {
        ItemAlreadyExists,
        ItemNotFound,
        AddFailed,
        RemoveFailed,
        CutFailed,
        InvalidConnection,
        AlreadyConnected,
        Custom,
        NullEnd,
        NullStart
    }

    /// <summary>
    /// Summary description for ControllerException.
    /// </summary>
    [Serializable]
    public class ControllerException : ApplicationException
    {
        private ControllerExceptionEnum _Ex;
        private string _Msg;

        public string CustomMessage
        {
            get {return _Msg ;}
        }
        
        public ControllerExceptionEnum Exception
        {
            get {return _Ex;}
            set {_Ex = value;}
        }

        public ControllerException(ControllerExceptionEnum ex)
        {
            _Ex=ex;
            _Msg=string.Empty;
        }
        
        public ControllerException(ControllerExceptionEnum ex,string customMessage)
        {
            _Ex=ex;
            _Msg=customMessage;
        }        
    }
}
