/*
 * Carries a success flag, a value of type T, an error category, an error message and
 * input-validation failure details, each as a plain get/set property with no checks tying them
 * together.
 */
namespace ZALMERA.Model;

public class ConversionResult<T>
{
    private bool _succeeded;
    private T    _data;
    private ErrorCategory _errorCategory;
    private string _message;
    private InputValidaitionFailureInfo _inputValidationFailureInfo;

    public bool Succeeded
    {
        get => _succeeded; set => _succeeded = value; }
    public T Data
    {
        get => _data; set => _data = value; }
    public ErrorCategory ErrorCategory
    {
        get => _errorCategory; set => _errorCategory = value; }
    /// <summary>
    /// ErrorMessage reads and writes the _message field; if never set it stays null.
    /// </summary>
    public string ErrorMessage
    {
        get => _message; set => _message = value; }
    public InputValidaitionFailureInfo InputValidationFailureInfo
    {
        get => _inputValidationFailureInfo; set => _inputValidationFailureInfo = value; }
}
