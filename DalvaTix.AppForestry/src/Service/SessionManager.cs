/*
 * Closes the application from a background timer. StartTrackSession seeds a queue with nine copies
 * of the start time and starts a timer that fires every two seconds. Each tick reads an earlier
 * timestamp from the queue. If more than 30 minutes have passed since that timestamp, the tick
 * logs, sets the exit flag and has the UI thread that started the session call
 * Application.Exit; otherwise it enqueues the current time. The singleton instance is passed to
 * the timer as its callback state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Service
{
	/// <summary>
	/// Данный менеджер предназначен для отслеживания такого поведения при котором небыло активности в течении
	/// определенного времени, после чего приложение завершает свою работу.
	/// Принцип работы:
	///		Каждые двое секунд в backgorund`е запускается поток, который сверяет время с последнего времени активности,
	///		и если оно больше определенного SESSION_DURATION, то приложение завершает свою работу.
	/// Основные свойства:
	///		- запуск и завершение не завися от количества обращений
	///		- внедряется в жизненому циклу приложения и не вносит дополнительных зависимостей от них
	///		- работает как backgorund service
	/// Ограничения:
	///		- если попытаться сменить системное время то выполняет свою работу некоректно
	/// </summary>
	public class SessionManager
	{
        #region Public methods and properties

		/// <summary>
		/// Возвращает единственный экземпляр SessionManager
		/// </summary>
		/// <returns>Единственный экземпляр SessionManager</returns>
        public static SessionManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SessionManager();
            }
            return _instance;
        }

		/// <summary>
		/// Определяет завершено ли приложения именно по принуждению SessionManager
		/// </summary>
		/// <returns>Возвращает true если завершено по принуждению SessionManager</returns>
		public bool IsExitFromSession()
		{
			return exitFromSession;
		}

		/// <summary>
		/// Запускает SessionManager (можно запустить только один раз)
		/// </summary>
		public void StartTrackSession()
		{
			// Calls after the first are ignored, so only one timer is ever created.
			if (!isInitialized)
			{
                uiContext = SynchronizationContext.Current;
                var now = DateTime.Now;
                // Seeding keeps the queue non-empty, so the first tick's Peek returns the start
                // time instead of throwing.
                for (var i = 0; i < 9; ++i) Pings.Enqueue(now);

				// A due time of zero makes the first tick fire at once.
				this.timer = new System.Threading.Timer(timer_Tick, _instance, TimeSpan.Zero, _timerPeriod);
				isInitialized = true;
			}
		}

		#endregion

		#region Private methods

        /// <summary>
        /// The argument is only an initial capacity, not a limit; the count settles at ten once
        /// ticks run.
        /// </summary>
        Queue<DateTime> Pings = new Queue<DateTime>(9);

        private DateTime GetLastDateTime()
        {
            // Trace: after seeding, tick 1 sees nine entries, peeks the start time and enqueues,
            // making ten. From tick 2 on, ten is more than nine, so the oldest entry is dequeued
            // and a new time is enqueued. The count stays at ten, and each check compares against
            // a time about nine ticks (18 seconds) old.
            if (Pings.Count > 9) return Pings.Dequeue();
            else return Pings.Peek();
        }

        private void SetLastDateTime(DateTime dateTime)
        {
            Pings.Enqueue(dateTime);
        }

		private void timer_Tick(Object sender)
		{
            // An empty queue would make Peek throw, so the tick only records the current time.
            if (!Pings.Any())
            {
                SetLastDateTime(DateTime.Now);
                return;
            }

			var sessionManager = (SessionManager)sender;
            var timeSinceLastActivity = DateTime.Now - sessionManager.GetLastDateTime();

            // Minutes is the 0–59 component of the duration, giving 30 here; it equals the total
            // only while the duration stays under an hour.
            if (timeSinceLastActivity.TotalMinutes > sessionManager._sessionDuration.Minutes) 
			{
                wfErrLog.Write("timeSinceLastActivity: " + sessionManager._sessionDuration.Minutes.ToString());
                wfErrLog.Write(string.Format("Закрываем приложение по таймеру"));
				// This is set before Exit so that IsExitFromSession can tell this shutdown apart
				// from any other.
				sessionManager.exitFromSession = true;
				sessionManager.uiContext.Post(state => Application.Exit(), null);
			}
            else
            {
                sessionManager.SetLastDateTime(DateTime.Now);
            }
		}

		#endregion

		#region Members

        private static SessionManager _instance;
		private System.Threading.Timer timer;
		private SynchronizationContext uiContext;
        private readonly TimeSpan _sessionDuration = TimeSpan.FromMinutes(30);
        private readonly TimeSpan _timerPeriod = TimeSpan.FromSeconds(2);
		
		private SessionManager()
		{
		}


		/// <summary>
		/// true => SessionManager запущен и работает в backgorund`е
		/// </summary>
		private bool isInitialized = false;

		/// <summary>
		/// true => приложение завершено по принуждением SessionManager
		/// </summary>
		private bool exitFromSession = false;

        #endregion

    }
}
