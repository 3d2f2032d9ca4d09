/*
 * Event data recording which way focus should move after an edit ends; the parameterless
 * constructor defaults to Next.
 */
using System;
using System.Windows.Input;

namespace Components.UI.Controls
{
	public class FinishedEditingEventArgs : EventArgs
	{
		public FinishedEditingEventArgs( FocusNavigationDirection direction )
		{
			Direction = direction;
		}

		public FinishedEditingEventArgs()
		{
			Direction = FocusNavigationDirection.Next;
		}

		public FocusNavigationDirection Direction
		{
			get
			{
				return m_Direction;
			}
			set
			{
				m_Direction = value;
			}
		}

		private FocusNavigationDirection m_Direction;
	}
}
