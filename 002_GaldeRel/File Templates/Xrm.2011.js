/// <summary>
/// Xrm for the form intellisense files of CRM 2011: "var Xrm = new _xrm(pageData);" builds
/// Xrm.Page from the page data that a form's file describes, so the editor knows its attributes,
/// controls, tabs, sections and navigation items.
/// </summary>
function _xrm(pageData) {
    var handlers = function () { var list = []; return { add: function (f) { list.push(f); }, remove: function (f) { var i = list.indexOf(f); if (i >= 0) { list.splice(i, 1); } }, fire: function (context) { for (var i = 0; i < list.length; i++) { list[i](context); } } }; };
    var collection = function (items) {
        var get = function (arg) {
            if (arg === undefined) { return items; }
            if (typeof arg === "number") { return items[arg]; }
            if (typeof arg === "function") { return items.filter(function (item, index) { return arg(item, index); }); }
            for (var i = 0; i < items.length; i++) { if (items[i].getName() === arg) { return items[i]; } }
            return null;
        };
        return { get: get, getLength: function () { return items.length; }, forEach: function (f) { items.forEach(f); } };
    };
    var controlsByName = {};
    var control = function (data) {
        if (controlsByName[data.Name]) { return controlsByName[data.Name]; }
        var visible = data.Visible !== false, disabled = data.Disabled === true, label = data.Label;
        var result = {
            getName: function () { return data.Name; },
            getControlType: function () { return data.Type || "standard"; },
            getLabel: function () { return label; }, setLabel: function (value) { label = value; },
            getVisible: function () { return visible; }, setVisible: function (value) { visible = value; },
            getDisabled: function () { return disabled; }, setDisabled: function (value) { disabled = value; },
            getAttribute: function () { return data.Attribute ? page.getAttribute(data.Attribute) : null; },
            getParent: function () { return null; },
            setFocus: function () { }
        };
        controlsByName[data.Name] = result;
        return result;
    };
    var attribute = function (data) {
        var value = data.Value, requiredLevel = data.RequiredLevel, submitMode = data.SubmitMode, dirty = data.IsDirty, onChange = handlers();
        var result = {
            getName: function () { return data.Name; },
            getAttributeType: function () { return data.Type; },
            getFormat: function () { return data.Format; },
            getValue: function () { return value; },
            setValue: function (newValue) { value = newValue; dirty = true; },
            getIsDirty: function () { return dirty; },
            getRequiredLevel: function () { return requiredLevel; }, setRequiredLevel: function (level) { requiredLevel = level; },
            getSubmitMode: function () { return submitMode; }, setSubmitMode: function (mode) { submitMode = mode; },
            getUserPrivilege: function () { return data.UserPrivilege; },
            getInitialValue: function () { return data.InitialValue; },
            getMax: function () { return data.Max; }, getMin: function () { return data.Min; }, getPrecision: function () { return data.Precision; },
            getMaxLength: function () { return data.MaxLength; },
            getOptions: function () { return data.Options; },
            getOption: function (arg) { return (data.Options || []).filter(function (option) { return option.value === arg || option.text === arg; })[0] || null; },
            getSelectedOption: function () { return result.getOption(value); },
            getText: function () { var option = result.getSelectedOption(); return option ? option.text : null; },
            addOnChange: onChange.add, removeOnChange: onChange.remove, fireOnChange: function () { onChange.fire({}); },
            controls: collection((data.Controls || []).map(control))
        };
        return result;
    };
    var section = function (data) {
        var visible = data.Visible !== false;
        return {
            getName: function () { return data.Name; }, getLabel: function () { return data.Label; },
            getVisible: function () { return visible; }, setVisible: function (value) { visible = value; },
            controls: collection((data.Controls || []).map(control))
        };
    };
    var tab = function (data) {
        var visible = data.Visible !== false, displayState = data.DisplayState;
        return {
            getName: function () { return data.Name; }, getLabel: function () { return data.Label; },
            getVisible: function () { return visible; }, setVisible: function (value) { visible = value; },
            getDisplayState: function () { return displayState; }, setDisplayState: function (state) { displayState = state; },
            setFocus: function () { },
            sections: collection((data.Sections || []).map(section))
        };
    };
    var navigationItem = function (data) {
        var visible = data.Visible !== false;
        return { getId: function () { return data.Id; }, getLabel: function () { return data.Label; }, getVisible: function () { return visible; }, setVisible: function (value) { visible = value; }, setFocus: function () { } };
    };
    // The form's controls come first: attributes and sections name theirs only, and share them.
    var controls = collection((pageData.Controls || []).map(control));
    var attributes = collection((pageData.Attributes || []).map(attribute));
    var onSave = handlers();
    var page = {
        context: {
            getServerUrl: function () { return pageData.ServerUrl; },
            getUserId: function () { return pageData.UserId; },
            getUserLcid: function () { return pageData.UserLcid; },
            getUserRoles: function () { return pageData.UserRoles; },
            getOrgLcid: function () { return pageData.OrgLcid; },
            getOrgUniqueName: function () { return pageData.OrgUniqueName; },
            getQueryStringParameters: function () { return pageData.QueryStringParameters; },
            getAuthenticationHeader: function () { return pageData.AuthenticationHeader; },
            getCurrentTheme: function () { return pageData.CurrentTheme; },
            isOutlookClient: function () { return pageData.isOutlookClient; },
            isOutlookOnline: function () { return pageData.isOutlookOnline; }
        },
        data: {
            entity: {
                attributes: attributes,
                getEntityName: function () { return pageData.EntityName; },
                getId: function () { return pageData.Id; },
                getDataXml: function () { return pageData.DataXml; },
                getIsDirty: function () { return attributes.get().some(function (item) { return item.getIsDirty(); }); },
                addOnSave: onSave.add, removeOnSave: onSave.remove,
                save: function (mode) { onSave.fire({ getEventArgs: function () { return { getSaveMode: function () { return pageData.SaveMode; }, preventDefault: function () { } }; } }); }
            }
        },
        ui: {
            controls: controls,
            tabs: collection((pageData.Tabs || []).map(tab)),
            navigation: { items: collection((pageData.Navigation || []).map(navigationItem)) },
            getFormType: function () { return pageData.FormType; },
            getViewPortHeight: function () { return pageData.ViewPortHeight; },
            getViewPortWidth: function () { return pageData.ViewPortWidth; },
            getCurrentControl: function () { return pageData.CurrentControl ? controls.get(pageData.CurrentControl) : null; },
            refreshRibbon: function () { },
            close: function () { }
        },
        getAttribute: function (arg) { return attributes.get(arg); },
        getControl: function (arg) { return controls.get(arg); }
    };
    this.Page = page;
}
