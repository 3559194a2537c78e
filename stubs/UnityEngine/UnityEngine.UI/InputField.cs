// Part of the Unity engine stand-in: a text input holding its text with onValueChanged/onEndEdit/onSubmit (the Player's type).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, ISubmitHandler, IPointerClickHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] protected string m_Text = "";
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] int m_CharacterLimit;

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; updateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public ContentType contentType { get; set; }
        public InputType inputType { get; set; }
        public LineType lineType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); SetText(m_Text, true); } }
        public bool readOnly { get; set; }
        public bool shouldHideMobileInput { get; set; }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }
        public char asteriskChar { get; set; } = '*';
        public Color caretColor { get; set; } = Color.black;
        public Color selectionColor { get; set; }
        public int caretPosition { get; set; }
        public int selectionAnchorPosition { get; set; }
        public int selectionFocusPosition { get; set; }
        public float caretBlinkRate { get; set; } = 0.85f;
        public int caretWidth { get; set; } = 1;
        public bool customCaretColor { get; set; }
        public bool isFocused { get; private set; }
        public bool wasCanceled { get; private set; }
        public OnValidateInput onValidateInput { get; set; }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public SubmitEvent onSubmit { get { return m_OnSubmit; } set { m_OnSubmit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        [Obsolete] public OnChangeEvent onValueChange { get { return onValueChanged; } set { onValueChanged = value; } }

        public string text { get { return m_Text; } set { SetText(value, true); } }
        public void SetTextWithoutNotify(string input) { SetText(input, false); }

        protected override void Awake() { base.Awake(); updateLabel(); }

        /// <summary>
        /// Only the character limit is applied; unlike Unity, no character validation, no
        /// onValidateInput and no stripping of newlines for a single line run here.
        /// </summary>
        void SetText(string value, bool sendCallback)
        {
            value = value ?? "";
            if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
            if (m_Text == value) return;
            m_Text = value;
            caretPosition = value.Length;
            updateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        void updateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = contentType == ContentType.Password || inputType == InputType.Password ? new string(asteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }

        /// <summary>Typing finished (focus lost or Enter): raises onEndEdit (and onSubmit), as the Player's type does.</summary>
        public void endEdit(bool submit)
        {
            isFocused = false;
            m_OnEndEdit.Invoke(m_Text);
            if (submit) m_OnSubmit.Invoke(m_Text);
        }

        /// <summary>
        /// Focus is taken at once; Unity defers activation to its next update and opens the
        /// touch-screen keyboard there on mobile.
        /// </summary>
        public void ActivateInputField() { if (IsInteractable()) isFocused = true; }
        public void DeactivateInputField() { if (isFocused) endEdit(false); }
        public void DeactivateInputField(bool clearSelection) { DeactivateInputField(); }
        public override void Select() { base.Select(); ActivateInputField(); }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { if (IsActive() && IsInteractable()) endEdit(true); }
        /// <summary>
        /// shift is ignored and no selection is kept; in Unity, shift moves only the selection end
        /// and so extends the selection.
        /// </summary>
        public void MoveTextEnd(bool shift) { caretPosition = m_Text.Length; }
        public void MoveTextStart(bool shift) { caretPosition = 0; }
        public void ForceLabelUpdate() { updateLabel(); }
    }
}
