/*
 * Common result payload for asynchronous OAuth calls. Code inside this assembly sets the error
 * fields, while the typed Response and the caller's UserState are public.
 */
using System;

namespace SocialNetworkApp.OAuthCore.EventArgs
{
    public abstract class BaseEventArgs<T> : System.EventArgs
    {
        public bool IsError { get; internal set; }

        public string ErrorMessage { get; internal set; }

        public Exception Error { get; internal set; }

        public object UserState { get; set; }

        public T Response { get; set; }
    }
}
