// Stand-in for the in-house framework's kairo.unity.form.FormManager.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.form
{
	/// <summary>
	/// The stack of forms. The top form is updated each frame and every form is drawn bottom to
	/// top. An empty stack ends the program (the Host stops).
	/// </summary>
	public class FormManager
	{
		private static FormManager instance_;

		/// <summary>Forms from the bottom (index 0) to the top.</summary>
		private readonly List<FormBase> forms_ = new List<FormBase>();
		/// <summary>The form that pushed each form (null for none). A form's pushed forms sit directly above it.</summary>
		private readonly Dictionary<FormBase, FormBase> parents_ = new Dictionary<FormBase, FormBase>();

		public static FormManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new FormManager();
			}
			return instance_;
		}

		/// <summary>Puts the form on top, then runs its Init (which may pop or push forms itself).</summary>
		public bool Push(FormBase form)
		{
			return Push(GetTopForm(), form);
		}

		/// <summary>
		/// Pushes the form as the parent's newest child: directly above the parent and the forms it
		/// (and they) pushed before, so on top when the parent's forms are the top ones, and below a
		/// window that was pushed by another form in the meantime (e.g. an event's talk). A parent
		/// not in the stack puts it on top, as a child of the top form. Then runs its Init.
		/// </summary>
		public bool Push(FormBase parent, FormBase form)
		{
			if (form == null)
			{
				return false;
			}
			Remove(form);
			int at = forms_.Count;
			if (parent == form || !forms_.Contains(parent))
			{
				parent = GetTopForm();
			}
			if (parent != null)
			{
				at = forms_.IndexOf(parent) + 1;
				while (at < forms_.Count && IsPushedBy(forms_[at], parent))
				{
					at++;
				}
			}
			forms_.Insert(at, form);
			parents_[form] = parent;
			bool result = form.Init();
			ApplySoftLabels();
			return result;
		}

		/// <summary>Whether the form was pushed by the parent, directly or through forms it pushed.</summary>
		private bool IsPushedBy(FormBase form, FormBase parent)
		{
			FormBase p;
			while (parents_.TryGetValue(form, out p) && p != null)
			{
				if (p == parent)
				{
					return true;
				}
				form = p;
			}
			return false;
		}

		/// <summary>Removes the top form.</summary>
		public bool Pop()
		{
			if (forms_.Count == 0)
			{
				return false;
			}
			Remove(forms_[forms_.Count - 1]);
			return true;
		}

		/// <summary>Removes the given form wherever it is in the stack; the forms it pushed pass to its parent.</summary>
		public bool Remove(FormBase form)
		{
			bool removed = forms_.Remove(form);
			if (removed)
			{
				FormBase parent;
				parents_.TryGetValue(form, out parent);
				parents_.Remove(form);
				foreach (FormBase f in forms_)
				{
					FormBase p;
					if (parents_.TryGetValue(f, out p) && p == form)
					{
						parents_[f] = parent;
					}
				}
			}
			ApplySoftLabels();
			return removed;
		}

		public bool Contains(FormBase form)
		{
			return forms_.Contains(form);
		}

		/// <summary>The top form, or null when the stack is empty.</summary>
		public FormBase GetTopForm()
		{
			return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
		}

		/// <summary>The form at index i from the bottom (0 is the bottom form), or null.</summary>
		public FormBase GetForm(int i)
		{
			return i >= 0 && i < forms_.Count ? forms_[i] : null;
		}

		public int GetFormCount()
		{
			return forms_.Count;
		}

		/// <summary>The bottom form, the one ChangeCurrentForm set.</summary>
		public FormBase GetCurrentForm()
		{
			return GetForm(0);
		}

		/// <summary>Replaces the whole stack by the form (and runs its Init).</summary>
		public bool ChangeCurrentForm(FormBase form, bool keep)
		{
			forms_.Clear();
			parents_.Clear();
			return Push(form);
		}

		/// <summary>Empties the stack, which ends the program.</summary>
		public bool RemoveAllForms()
		{
			forms_.Clear();
			parents_.Clear();
			return true;
		}

		/// <summary>Asks for a redraw. The Host draws every frame, so this does nothing.</summary>
		public void DrawAllForms()
		{
		}

		/// <summary>Host: updates the top form (one frame).</summary>
		public void UpdateForms()
		{
			FormBase top = GetTopForm();
			if (top != null)
			{
				top.Update();
			}
		}

		/// <summary>Host: draws every form, bottom to top.</summary>
		public void DrawForms(Graphics g)
		{
			foreach (FormBase f in forms_.ToArray())
			{
				f.Draw(g);
			}
		}

		/// <summary>The canvas shows the captions of the top form, when it has set some.</summary>
		private void ApplySoftLabels()
		{
			FormBase top = GetTopForm();
			if (top != null && top.softL_ != null)
			{
				Canvas.GetInstance().SetSoftLabel(top.softL_, top.softR_);
			}
		}
	}
}
