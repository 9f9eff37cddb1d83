/*
 * Polls one forum page or thread on a System.Timers.Timer, running each check on a new STA worker
 * thread and reporting through three events: state changes, found threads or posts, and new log
 * lines. Each refresh disarms the timer first, and only a worker that finishes without being
 * aborted re-arms it, so ticks cannot stack up behind a slow refresh. Log lines are
 * HyperlinkListBoxItem entries whose link spans cover the page name and, for new threads, the
 * thread name. The list is locked because the worker appends to it while the UI may save or clear
 * it. The watcher persists itself as XML, and ReadXml rebuilds the timer and restarts polling if
 * it was saved as active.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using DralaTia;
using ForumBrowser;
using ForumTypes.ForumStructure;

public sealed class ForumWatcher : SaveableItem, IXmlSerializable
{
	public delegate void StateChangedHandler(object sender, NotificationEventArgs e);
	public delegate void ThreadFoundHandler(object sender, StatusEventArgs e);
	public delegate void LinkAddedHandler(object sender, ItemSelectedEventArgs e);

	/// <summary>
	/// Waiting means the timer is counting down, Refreshing is set while a worker runs, Stopped
	/// follows SetActive(false) or creation with watching off, and Error means the last refresh
	/// threw.
	/// </summary>
	public enum Status
	{
		Waiting = 0,
		Refreshing = 1,
		Stopped = 2,
		Error = 3,
	}

	private event StateChangedHandler stateChanged;
	private event ThreadFoundHandler threadFound;
	private event LinkAddedHandler linkAdded;
	private System.Timers.Timer refreshTimer;
	private Thread refreshThread;
	private ForumPage page;
	private List<ForumThread> threads;
	private ForumPost latestPost;
	private Status status;
	/// <summary>
	/// The page constructor replaces this with a value from settings, and ReadXml replaces it with
	/// the parsed attribute.
	/// </summary>
	private TimeSpan interval = new TimeSpan(0, 0, 0, 30);
	private DateTime lastRefresh = DateTime.MinValue;
	private string pageKey = StringResources.GetResourceString(-1017172549);
	/// <summary>
	/// Set when the timer is armed and used by GetTimeUntilRefresh; it returns to MinValue when
	/// watching stops.
	/// </summary>
	private DateTime timerStarted = DateTime.MinValue;
	private List<HyperlinkListBoxItem> hyperlinks = new List<HyperlinkListBoxItem>();

	/// <summary>
	/// Used for XML deserialization: the page and the timer stay null until ReadXml fills them in.
	/// </summary>
	public ForumWatcher()
	{
	}

	/// <summary>
	/// Status is only chosen here and the timer stays disabled, so nothing polls until SetActive is
	/// called. TimeSpan(0, m, s) means hours, minutes, seconds, so settings of 2 minutes and 15
	/// seconds give an interval of 135000 ms.
	/// </summary>
	public ForumWatcher(ForumPage page)
	{
		this.page = page;
		if (Settings.GetInstance().StartWatching())
			status = Status.Waiting;
		else
			status = Status.Stopped;

		if (this.page is Forum)
			interval = new TimeSpan(0, Settings.GetInstance().RefreshMinutes(), Settings.GetInstance().RefreshSeconds());
		else
			interval = new TimeSpan(0, Settings.GetInstance().PostRefreshMinutes(), Settings.GetInstance().PostRefreshSeconds());

		refreshTimer = new System.Timers.Timer();
		refreshTimer.Interval = interval.TotalMilliseconds;
		refreshTimer.Enabled = false;
		refreshTimer.Elapsed += new ElapsedEventHandler(OnRefreshTimerElapsed);
	}

	/// <summary>
	/// The events are private, so subscribers attach and detach through these paired methods.
	/// </summary>
	public void AddStateChanged(StateChangedHandler handler)
	{
		stateChanged += handler;
	}

	public void RemoveStateChanged(StateChangedHandler handler)
	{
		stateChanged -= handler;
	}

	public void AddThreadFound(ThreadFoundHandler handler)
	{
		threadFound += handler;
	}

	public void RemoveThreadFound(ThreadFoundHandler handler)
	{
		threadFound -= handler;
	}

	public void AddLinkAdded(LinkAddedHandler handler)
	{
		linkAdded += handler;
	}

	public void RemoveLinkAdded(LinkAddedHandler handler)
	{
		linkAdded -= handler;
	}

	public Status GetStatus()
	{
		return status;
	}

	/// <summary>
	/// Holds the threads found by the last forum refresh. It is null for thread pages and is
	/// cleared before each refresh starts.
	/// </summary>
	public List<ForumThread> GetThreads()
	{
		return threads;
	}

	public ForumPost GetLatestPost()
	{
		return latestPost;
	}

	public bool IsTimerEnabled()
	{
		return refreshTimer.Enabled;
	}

	/// <summary>
	/// Activating starts an immediate refresh rather than waiting a full interval, unless one is
	/// already running; the timer is re-enabled when that refresh finishes. A start or stop line
	/// is logged only when the timer state actually changes.
	/// </summary>
	public void SetActive(bool active)
	{
		if (active)
		{
			if (refreshTimer.Enabled != active)
				LogStarted();

			// A refresh still under way is left to finish; it re-arms the timer itself. One that
			// SetActive(false) is aborting re-arms nothing, so a new one starts.
			if (refreshThread != null && refreshThread.IsAlive && (refreshThread.ThreadState & ThreadState.AbortRequested) == 0)
				return;

			// Old results are cleared so that readers see nothing stale while the new refresh
			// runs.
			threads = null;
			latestPost = null;
			refreshThread = new Thread(new ThreadStart(Refresh));
			refreshThread.SetApartmentState(ApartmentState.STA);
			refreshThread.Start();
			return;
		}

		if (refreshTimer.Enabled != active)
			LogStopped();

		refreshTimer.Enabled = false;
		timerStarted = DateTime.MinValue;
		// An abort request makes the worker's ThreadState stop being Running, so Refresh neither
		// sets its own status nor re-arms the timer. The Stopped status set below therefore
		// stands.
		if (refreshThread != null && refreshThread.IsAlive)
			refreshThread.Abort();

		status = Status.Stopped;
		OnStateChanged(new NotificationEventArgs());
	}

	public TimeSpan GetInterval()
	{
		return interval;
	}

	/// <summary>
	/// Restarts the countdown from now and enables the timer whatever its prior state; status is
	/// left as it is.
	/// </summary>
	public void SetInterval(TimeSpan value)
	{
		interval = value;
		refreshTimer.Enabled = false;
		refreshTimer.Interval = interval.TotalMilliseconds;
		timerStarted = DateTime.Now;
		refreshTimer.Enabled = true;
	}

	public DateTime GetLastRefresh()
	{
		return lastRefresh;
	}

	public string GetPageKey()
	{
		return pageKey;
	}

	public string GetPageKind()
	{
		if (page.GetType() == typeof(ForumThread))
			return StringResources.GetResourceString(-1017172642);

		return StringResources.GetResourceString(-1017172661);
	}

	/// <summary>
	/// Example: with a 30 s interval armed 10 s ago, this returns 20 s. Stopped and Refreshing
	/// report zero.
	/// </summary>
	public TimeSpan GetTimeUntilRefresh()
	{
		if (status == Status.Stopped || status == Status.Refreshing)
			return new TimeSpan(0L);

		return interval - (DateTime.Now - timerStarted);
	}

	public ForumPage GetPage()
	{
		return page;
	}

	public void SetPage(ForumPage value)
	{
		page = value;
	}

	public List<HyperlinkListBoxItem> GetHyperlinks()
	{
		return hyperlinks;
	}

	public void SetHyperlinks(List<HyperlinkListBoxItem> value)
	{
		hyperlinks = value;
	}

	protected void OnStateChanged(NotificationEventArgs e)
	{
		if (stateChanged != null)
			stateChanged(this, e);
	}

	protected void OnThreadFound(StatusEventArgs e)
	{
		if (threadFound != null)
			threadFound(this, e);
	}

	protected void OnLinkAdded(ItemSelectedEventArgs e)
	{
		if (linkAdded != null)
			linkAdded(this, e);
	}

	/// <summary>
	/// Runs on a thread-pool thread. Disabling the timer first means the next tick is scheduled
	/// only when this refresh finishes.
	/// </summary>
	protected void OnRefreshTimerElapsed(object sender, ElapsedEventArgs e)
	{
		refreshTimer.Enabled = false;
		threads = null;
		latestPost = null;
		refreshThread = new Thread(new ThreadStart(Refresh));
		refreshThread.SetApartmentState(ApartmentState.STA);
		refreshThread.Start();
	}

	private void Refresh()
	{
		// If an abort arrived before the worker got going, it returns without touching the status
		// or the timer.
		if (refreshThread.ThreadState != ThreadState.Running)
			return;

		status = Status.Refreshing;
		OnStateChanged(new NotificationEventArgs());
		lastRefresh = DateTime.Now;
		try
		{
			if (page is Forum)
			{
				threads = ((Forum)page).GetNewThreads();
				if (threads != null && threads.Count > 0)
				{
					// The index i passed in each event lets handlers look up the thread in
					// GetThreads().
					for (int i = 0; i < threads.Count; i++)
					{
						ForumThread thread = threads[i];
						LogNewThread(thread.Name, thread.URL);
						OnThreadFound(new StatusEventArgs(i));
					}
				}
			}
			else if (((ForumThread)page).HasNewPost())
			{
				latestPost = ((ForumThread)page).LatestPost;
				if (latestPost != null)
				{
					LogNewPost();
					// int.MinValue marks a new-post notice on a thread page, unlike the zero-based
					// thread indexes sent for forums.
					OnThreadFound(new StatusEventArgs(int.MinValue));
				}
			}

			if (refreshThread.ThreadState == ThreadState.Running)
				status = Status.Waiting;
		}
		catch
		{
			if (refreshThread.ThreadState == ThreadState.Running)
				status = Status.Error;
		}
		finally
		{
			// Only a worker that was not aborted announces its final state and re-arms the timer,
			// and it restarts the countdown from now.
			if (refreshThread.ThreadState == ThreadState.Running)
			{
				OnStateChanged(new NotificationEventArgs());
				refreshTimer.Enabled = true;
				timerStarted = DateTime.Now;
			}
		}
	}

	public void ClearHyperlinks()
	{
		lock (hyperlinks)
			hyperlinks.Clear();
	}

	private void LogStarted()
	{
		string format = StringResources.GetResourceString(-1017172554);
		string time = DateTime.Now.ToString(StringResources.GetResourceString(-1017172597));
		string text = string.Format(format, time, page.Name);
		// The link starts one character after the first marker string in the formatted text and is
		// as long as the page name.
		AddLink(text, page.URL, text.IndexOf(StringResources.GetResourceString(-1017172605)) + 1);
	}

	private void LogStopped()
	{
		string format = StringResources.GetResourceString(-1017172485);
		string time = DateTime.Now.ToString(StringResources.GetResourceString(-1017172597));
		string text = string.Format(format, time, page.Name);
		AddLink(text, page.URL, text.IndexOf(StringResources.GetResourceString(-1017172605)) + 1);
	}

	private void LogNewThread(string threadName, Uri threadUrl)
	{
		string format = StringResources.GetResourceString(-1017172528);
		string time = DateTime.Now.ToString(StringResources.GetResourceString(-1017172597));
		string text = string.Format(format, time, page.Name, threadName);
		int pageStart = text.IndexOf(StringResources.GetResourceString(-1017172605)) + 1;
		// The second search begins past the page name, so it finds the marker before the thread
		// name. For example, pageStart 12 with a 5-character name starts the search at 18.
		int threadStart = text.IndexOf(StringResources.GetResourceString(-1017172605), pageStart + page.Name.Length + 1) + 1;
		AddLink(text, page.URL, pageStart, threadUrl, threadStart, threadName.Length);
	}

	private void LogNewPost()
	{
		string format = StringResources.GetResourceString(-1017172446);
		string time = DateTime.Now.ToString(StringResources.GetResourceString(-1017172597));
		string text = string.Format(format, time, page.Name);
		AddLink(text, latestPost.URL, text.IndexOf(StringResources.GetResourceString(-1017172605)) + 1);
	}

	private void AddLink(string text, Uri url, int start)
	{
		HyperlinkListBoxItem.HyperlinkInfo[] links = new HyperlinkListBoxItem.HyperlinkInfo[1];
		// The span length is always the page name's length, even when the URL is the latest
		// post's.
		links[0] = new HyperlinkListBoxItem.HyperlinkInfo(start, page.Name.Length, url);
		HyperlinkListBoxItem item = new HyperlinkListBoxItem(text, links);
		// The refresh worker adds links while the UI thread may save or clear the list.
		lock (hyperlinks)
			hyperlinks.Add(item);
		OnLinkAdded(new ItemSelectedEventArgs(item));
	}

	private void AddLink(string text, Uri url, int start, Uri secondUrl, int secondStart, int secondLength)
	{
		HyperlinkListBoxItem.HyperlinkInfo[] links = new HyperlinkListBoxItem.HyperlinkInfo[2];
		links[0] = new HyperlinkListBoxItem.HyperlinkInfo(start, page.Name.Length, url);
		links[1] = new HyperlinkListBoxItem.HyperlinkInfo(secondStart, secondLength, secondUrl);
		HyperlinkListBoxItem item = new HyperlinkListBoxItem(text, links);
		// The refresh worker adds links while the UI thread may save or clear the list.
		lock (hyperlinks)
			hyperlinks.Add(item);
		OnLinkAdded(new ItemSelectedEventArgs(item));
	}

	public XmlSchema GetSchema()
	{
		return null;
	}

	/// <summary>
	/// All attributes must be written before any child element. The active flag is status !=
	/// Stopped, so Waiting, Refreshing and Error all save as active.
	/// </summary>
	public void WriteXml(XmlWriter writer)
	{
		writer.WriteAttributeString(StringResources.GetResourceString(-1017172474), XmlConvert.EncodeName(GetInterval().ToString()));
		writer.WriteAttributeString(StringResources.GetResourceString(-1017172372), XmlConvert.ToString(lastRefresh, XmlDateTimeSerializationMode.Utc));
		writer.WriteAttributeString(StringResources.GetResourceString(-1017172386), XmlConvert.EncodeName(pageKey));
		writer.WriteAttributeString(StringResources.GetResourceString(-1017172402), XmlConvert.ToString(timerStarted, XmlDateTimeSerializationMode.Utc));
		writer.WriteAttributeString(StringResources.GetResourceString(-1017172289), XmlConvert.ToString(GetStatus() != Status.Stopped));

		writer.WriteStartElement(StringResources.GetResourceString(-1017172319));
		page.WriteXml(writer);
		writer.WriteEndElement();

		// Each log line is written in its own element, after the page element.
		lock (hyperlinks)
		{
			foreach (HyperlinkListBoxItem item in hyperlinks)
			{
				writer.WriteStartElement(StringResources.GetResourceString(-1017172335));
				item.WriteXml(writer);
				writer.WriteEndElement();
			}
		}
	}

	public void ReadXml(XmlReader reader)
	{
		// The attributes are read while the reader is on the start element. A failed TryParse
		// leaves a zero or MinValue, and bool.Parse throws if the flag is missing or invalid.
		reader.MoveToContent();
		TimeSpan.TryParse(XmlConvert.DecodeName(reader.GetAttribute(StringResources.GetResourceString(-1017172474))), out interval);
		DateTime.TryParse(XmlConvert.DecodeName(reader.GetAttribute(StringResources.GetResourceString(-1017172372))), out lastRefresh);
		pageKey = XmlConvert.DecodeName(reader.GetAttribute(StringResources.GetResourceString(-1017172386)));
		DateTime.TryParse(XmlConvert.DecodeName(reader.GetAttribute(StringResources.GetResourceString(-1017172402))), out timerStarted);
		bool active = bool.Parse(XmlConvert.DecodeName(reader.GetAttribute(StringResources.GetResourceString(-1017172289))));

		// The parameterless constructor creates no timer, so one is built here with the restored
		// interval.
		refreshTimer = new System.Timers.Timer();
		refreshTimer.Interval = interval.TotalMilliseconds;
		refreshTimer.Enabled = false;
		refreshTimer.Elapsed += new ElapsedEventHandler(OnRefreshTimerElapsed);

		bool isEmpty = reader.IsEmptyElement;
		reader.ReadStartElement();
		if (!isEmpty)
		{
			// Each child is expected to be a page or log element whose own ReadXml moves the
			// reader past it. The loop ends at the element name given by the resource string.
			while (reader.LocalName != StringResources.GetResourceString(-1017172731))
			{
				if (reader.LocalName == StringResources.GetResourceString(-1017172319))
				{
					string pageType = XmlConvert.DecodeName(reader.GetAttribute(StringResources.GetResourceString(-1017172352)));
					// Any type value other than the one resource string produces a ForumThread.
					if (pageType == StringResources.GetResourceString(-1017172229))
						page = new Forum();
					else
						page = new ForumThread();

					page.ReadXml(reader);
				}
				else if (reader.LocalName == StringResources.GetResourceString(-1017172335))
				{
					if (hyperlinks == null)
						hyperlinks = new List<HyperlinkListBoxItem>();

					HyperlinkListBoxItem item = new HyperlinkListBoxItem();
					item.ReadXml(reader);
					hyperlinks.Add(item);
				}
			}
			reader.ReadEndElement();
		}

		// Since the timer is disabled, true logs a start line and refreshes at once, while false
		// logs nothing and raises a Stopped state change.
		SetActive(active);
	}
}
