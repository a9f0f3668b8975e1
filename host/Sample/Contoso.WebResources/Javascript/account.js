// Account form script: shows the account number in the form's header notification.
var Contoso = Contoso || {};

Contoso.Account = {
    onLoad: function (executionContext) {
        var formContext = executionContext.getFormContext();
        var number = formContext.getAttribute("accountnumber");
        if (number && number.getValue()) {
            formContext.ui.setFormNotification("Account " + number.getValue(), "INFO", "contoso_account");
        }
    }
};
