/*
 * Client side of instant messaging: a Windows Forms timer polls for one incoming Letter per tick
 * and raises Received. The other methods each build a Context with Command None, a Tag naming the
 * operation and ActiveHandler null, then pass it to Global.Execute. All requests, polling
 * included, share one static busy flag, and a call that finds it set returns false or null at once
 * instead of waiting. Exceptions are swallowed and show up only as false or null results.
 */
using System;
using System.Collections;
using System.Entity.IM;
using System.Windows.Forms;
using Infrastructure;

namespace Client.IM {
  public class Messenger {
    private ArrayList _ContactList = new ArrayList();
    private Hashtable _ThreadList = new Hashtable();
    /// <summary>
    /// Static, so one flag is shared by every Messenger instance; each request sets it for its
    /// duration and clears it in its finally block.
    /// </summary>
    private static bool _Working = false;
    /// <summary>
    /// A Windows Forms timer raises Tick on the thread running the form's message loop, so the tick
    /// handler and Received subscribers run there.
    /// </summary>
    System.Windows.Forms.Timer MessageReceiver = new System.Windows.Forms.Timer();
    private event ReceivedEventHandler _Received;
    private event ReceivedEventHandler _OfflineMessage;
    /// <summary>
    /// Public wrappers over the private events; handlers added here are the ones the tick handler
    /// and ReceiveOffline invoke.
    /// </summary>
    public event ReceivedEventHandler Received {
      add {
        _Received += value;
      }
      remove {
        _Received -= value;
      }
    }
    public event ReceivedEventHandler OfflineMessage {
      add {
        _OfflineMessage += value;
      }
      remove {
        _OfflineMessage -= value;
      }
    }
    /// <summary>
    /// Polling period in milliseconds, passed straight to the timer; the constructor sets 2000.
    /// </summary>
    public int Interval {
      get {
        return MessageReceiver.Interval;
      }
      set {
        MessageReceiver.Interval = value;
      }
    }
    public void Start() {
      MessageReceiver.Enabled = true;
      MessageReceiver.Start();
    }
    public void Stop() {
      MessageReceiver.Enabled = false;
      MessageReceiver.Stop();
    }

    /// <summary>
    /// Returns the same Hashtable on every read, so callers share and modify one instance.
    /// </summary>
    public System.Collections.Hashtable ThreadList {
      get {
        return _ThreadList;
      }
    }

    public System.Collections.ArrayList ContactList {
      get {
        return _ContactList;
      }
    }

    /// <summary>
    /// The timer starts disabled, so polling begins only when Start is called.
    /// </summary>
    public Messenger() {
      MessageReceiver.Tick += new EventHandler(tmrMessageReceive_Elapsed);
      MessageReceiver.Interval = 2000;
    }

    /// <summary>
    /// The timer is stopped while a receive runs so no tick fires during the call; the finally
    /// restarts it on every path, including the early returns and swallowed exceptions.
    /// </summary>
    private void tmrMessageReceive_Elapsed(object sender, EventArgs e) {
      try {
        MessageReceiver.Stop();
        MessageReceiver.Enabled = false;
        Letter letter = Receive();
        if (letter != null) {
          // A letter without a sender or recipient is dropped without raising Received.
          if (string.IsNullOrEmpty(letter.From)) {
            return;
          }
          if (string.IsNullOrEmpty(letter.To)) {
            return;
          }
          if (_Received != null) {
            _Received(letter);
          }
        }
      }
      catch { }
      finally {
        MessageReceiver.Enabled = true;
        MessageReceiver.Start();
      }
    }

    public bool IsLoggedIn(string user) {
      bool rtn = false;
      // Only this request checks for a logged-in user before contacting the service.
      if (Global.Context.User == null) {
        return false;
      }
      if (_Working) {
        return false;
      }
      try {
        _Working = true;
        Context context = new Context();
        context.Command = CommandType.None;
        context.Tag = "IsLoggedIn";
        context.Parameter = user;
        context.ActiveHandler = null;
        context = Global.Execute(context);
        if (context.Result == CommandResult.Ok) {
          // Value is read through its string form, so a Value of true gives "True" and converts to
          // true; a null Value throws and the catch returns false.
          rtn = Convert.ToBoolean(context.Value.ToString());
        }
      }
      catch {
        rtn = false;
      }
      finally {
        _Working = false;
      }
      return rtn;
    }
    /// <summary>
    /// Same request shape as IsLoggedIn with Tag IsVisible, but without the logged-in check.
    /// </summary>
    public bool IsVisible(string user) {
      bool rtn = false;
      if (_Working) {
        return false;
      }
      try {
        _Working = true;
        Context context = new Context();
        context.Command = CommandType.None;
        context.Tag = "IsVisible";
        context.Parameter = user;
        context.ActiveHandler = null;
        context = Global.Execute(context);
        if (context.Result == CommandResult.Ok) {
          rtn = Convert.ToBoolean(context.Value.ToString());
        }
      }
      catch {
        rtn = false;
      }
      finally {
        _Working = false;
      }
      return rtn;
    }
    /// <summary>
    /// Returns the service's boolean answer; false also covers busy, a thrown exception and a
    /// non-Ok result.
    /// </summary>
    public bool AddContact(string user) {
      bool rtn = false;
      if (_Working) {
        return false;
      }
      try {
        _Working = true;
        Context context = new Context();
        context.Command = CommandType.None;
        context.Tag = "AddContact";
        context.Parameter = user;
        context.ActiveHandler = null;
        context = Global.Execute(context);
        if (context.Result == CommandResult.Ok) {
          rtn = Convert.ToBoolean(context.Value.ToString());
        }
      }
      catch {
        rtn = false;
      }
      finally {
        _Working = false;
      }
      return rtn;
    }
    public bool RemoveContact(string user) {
      bool rtn = false;
      if (_Working) {
        return false;
      }
      try {
        _Working = true;
        Context context = new Context();
        context.Command = CommandType.None;
        context.Tag = "RemoveContact";
        context.Parameter = user;
        context.ActiveHandler = null;
        context = Global.Execute(context);
        if (context.Result == CommandResult.Ok) {
          rtn = Convert.ToBoolean(context.Value.ToString());
        }
      }
      catch {
        rtn = false;
      }
      finally {
        _Working = false;
      }
      return rtn;
    }
    /// <summary>
    /// Returns null when busy, when the call fails or when the result is not Ok. It also returns
    /// null if Value is not a collection.
    /// </summary>
    public ArrayList GetContacts() {
      if (_Working) {
        return null;
      }
      try {
        _Working = true;
        Context context = new Context();
        context.Command = CommandType.None;
        context.Tag = "GetContacts";
        context.ActiveHandler = null;
        context = Global.Execute(context);
        if (context.Result == CommandResult.Ok) {
          // Through the service an ArrayList arrives as object[].
          return context.Value is ICollection ? new ArrayList((ICollection)context.Value) : null;
        }
      }
      catch {
      }
      finally {
        _Working = false;
      }
      return null;
    }
    /// <summary>
    /// The Letter travels in Data rather than Parameter.
    /// </summary>
    public bool Send(Letter letter) {
      bool rtn = false;
      if (_Working) {
        return false;
      }
      try {
        _Working = true;
        Context context = new Context();
        context.Command = CommandType.None;
        context.Tag = "Send";
        context.Data = letter;
        context.ActiveHandler = null;
        context = Global.Execute(context);
        if (context.Result == CommandResult.Ok) {
          rtn = Convert.ToBoolean(context.Value.ToString());
        }
      }
      catch {
        rtn = false;
      }
      finally {
        _Working = false;
      }
      return rtn;
    }

    /// <summary>
    /// Polls for one letter addressed as user name and database joined by @, e.g. UserName user1
    /// with Database main gives user1@main. Returns null when busy or when the call throws; the
    /// finally clears the flag even after the return inside try.
    /// </summary>
    public Letter Receive() {
      if (_Working) {
        return null;
      }
      try {
        _Working = true;
        return Global.Receive(Global.Context.User.UserName + "@" + Global.Context.Database);
      }
      catch {
      }
      finally {
        _Working = false;
      }
      return null;
    }

    /// <summary>
    /// Fetches the stored letters in one call, raises OfflineMessage for each in list order, then
    /// returns the whole list. A Value that is not an ICollection makes the cast throw, and the
    /// method returns null.
    /// </summary>
    public ArrayList ReceiveOffline() {
      if (_Working) {
        return null;
      }
      try {
        _Working = true;
        Context context = new Context();
        context.Command = CommandType.None;
        context.Tag = "ReceiveOffline";
        context.ActiveHandler = null;
        context = Global.Execute(context);
        if (context.Result == CommandResult.Ok) {
          ArrayList rtn = new ArrayList((ICollection)context.Value);
          for (int i = 0; i < rtn.Count; i++) {
            Letter letter = rtn[i] as Letter;
            string message = letter.Message;
            if (_OfflineMessage != null) {
              _OfflineMessage(letter);
            }
          }
          return rtn;
        }
      }
      catch {
      }
      finally {
        _Working = false;
      }
      return null;
    }
  }
}
