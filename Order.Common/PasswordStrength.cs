namespace Order.Common
{
    /// <summary>
    /// Требуемая сложность пароля (имя значения задаётся в параметре PasswordStrengthLevel).
    /// </summary>
    public enum PasswordStrength
    {
        Weak,
        Medium,
        Strong
    }
}
