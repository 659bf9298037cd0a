/*
 * Pairs one request string with a reply that another thread supplies through setAnswer. getAnswer
 * blocks on an auto-reset event for up to two seconds and throws TimeoutException if no reply
 * arrives.
 */
using System;
using System.Threading;

namespace BribeRix
{
     class SensorMessage
    {
         public String Request
         {
             get {
                 return _request;
             
             
             }
         }
         public String getAnswer()
         {
             if (_signal.WaitOne(TimeSpan.FromSeconds(2.0)))
             {
                 return _answer;
             }
             else
             {
                 throw new TimeoutException();
             }

         }
         public void setAnswer(String answer)
         {
             _answer = answer;
             // The answer is stored before Set, so the released waiter reads it; auto-reset
             // releases one waiter per Set.
             _signal.Set();

         }

         private String _request;
         private String _answer;
         private AutoResetEvent _signal = new AutoResetEvent(false);
        public SensorMessage(String request)
        {
            _request = request;
  
        }
    }
}
