// Stand-in web engine for Mono's WebBrowser: it reports each address loaded and draws nothing.
using System;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit;

/// <summary>
/// Only LoadFinished is raised on navigation, posted to the current synchronization context so
/// handlers run on a later message-loop pass; no load-start, progress or status events fire here.
/// </summary>
public class WebBrowser : IWebBrowser, INavigation
{
    string url;
    public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
    public event EventHandler Focus;
    public event CreateNewWindowEventHandler CreateNewWindow;
    public event AlertEventHandler Alert;
    public event LoadStartedEventHandler LoadStarted;
    public event LoadCommitedEventHandler LoadCommited;
    public event ProgressChangedEventHandler ProgressChanged;
    public event LoadFinishedEventHandler LoadFinished;
    public event StatusChangedEventHandler StatusChanged;
    public event SecurityChangedEventHandler SecurityChanged;
    public event ContextMenuEventHandler ContextMenuShown;
    public event NavigationRequestedEventHandler NavigationRequested;
    public bool Initialized => true;
    public IWindow Window => null;
    public IDocument Document => null;
    public bool Offline { get; set; }
    public INavigation Navigation => this;
    public bool CanGoBack => false;
    public bool CanGoForward => false;
    public int HistoryCount => 0;
    public bool Load(IntPtr handle, int width, int height) => true;
    public void Shutdown() { }
    public void FocusIn(FocusOption focus) { }
    public void FocusOut() { }
    public void Activate() { }
    public void Deactivate() { }
    public void Resize(int width, int height) { }
    public void Render(byte[] data) { }
    public void Render(string html) { }
    public void Render(string html, string uri, string contentType) { }
    public void ExecuteScript(string script) { }
    public bool Back() => false;
    public bool Forward() => false;
    public void Home() { }
    public void Stop() { }
    public void Go(int index) { }
    public void Go(int index, bool relative) { }
    public void Go(string url, LoadFlags flags) => Go(url);
    public void Go(string url)
    {
        this.url = url;
        SynchronizationContext.Current.Post(_ => LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url)), null);
    }
    public void Reload() => Go(url);
    public void Reload(ReloadOption option) => Go(url);
}
