// Declarations of Xrm for the form intellisense files of CRM 2011: Xrm.Page with its context,
// entity, attributes, controls, tabs, sections and navigation items.
declare module Xrm2011 {
    interface Collection<T> {
        get(): T[];
        get(index: number): T;
        get(name: string): T;
        get(filter: (item: T, index: number) => boolean): T[];
        getLength(): number;
        forEach(callback: (item: T, index: number) => void): void;
    }

    interface Option {
        text: string;
        value: number;
    }

    interface Privilege {
        canRead: boolean;
        canUpdate: boolean;
        canCreate: boolean;
    }

    interface Attribute {
        controls: Collection<Control>;
        getName(): string;
        getAttributeType(): string;
        getFormat(): string;
        getValue(): any;
        setValue(value: any): void;
        getIsDirty(): boolean;
        getRequiredLevel(): string;
        setRequiredLevel(level: string): void;
        getSubmitMode(): string;
        setSubmitMode(mode: string): void;
        getUserPrivilege(): Privilege;
        getInitialValue(): any;
        getMax(): number;
        getMin(): number;
        getPrecision(): number;
        getMaxLength(): number;
        getOptions(): Option[];
        getOption(value: number): Option;
        getOption(text: string): Option;
        getSelectedOption(): Option;
        getText(): string;
        addOnChange(handler: (context: any) => void): void;
        removeOnChange(handler: (context: any) => void): void;
        fireOnChange(): void;
    }

    interface Control {
        getName(): string;
        getControlType(): string;
        getLabel(): string;
        setLabel(label: string): void;
        getVisible(): boolean;
        setVisible(visible: boolean): void;
        getDisabled(): boolean;
        setDisabled(disabled: boolean): void;
        getAttribute(): Attribute;
        getParent(): Section;
        setFocus(): void;
    }

    interface Section {
        controls: Collection<Control>;
        getName(): string;
        getLabel(): string;
        getVisible(): boolean;
        setVisible(visible: boolean): void;
    }

    interface Tab {
        sections: Collection<Section>;
        getName(): string;
        getLabel(): string;
        getVisible(): boolean;
        setVisible(visible: boolean): void;
        getDisplayState(): string;
        setDisplayState(state: string): void;
        setFocus(): void;
    }

    interface NavigationItem {
        getId(): string;
        getLabel(): string;
        getVisible(): boolean;
        setVisible(visible: boolean): void;
        setFocus(): void;
    }

    interface Context {
        getServerUrl(): string;
        getUserId(): string;
        getUserLcid(): number;
        getUserRoles(): string[];
        getOrgLcid(): number;
        getOrgUniqueName(): string;
        getQueryStringParameters(): any;
        getAuthenticationHeader(): string;
        getCurrentTheme(): string;
        isOutlookClient(): boolean;
        isOutlookOnline(): boolean;
    }

    interface Entity {
        attributes: Collection<Attribute>;
        getEntityName(): string;
        getId(): string;
        getDataXml(): string;
        getIsDirty(): boolean;
        addOnSave(handler: (context: any) => void): void;
        removeOnSave(handler: (context: any) => void): void;
        save(mode?: string): void;
    }

    interface Ui {
        controls: Collection<Control>;
        tabs: Collection<Tab>;
        navigation: { items: Collection<NavigationItem> };
        getFormType(): number;
        getViewPortHeight(): number;
        getViewPortWidth(): number;
        getCurrentControl(): Control;
        refreshRibbon(): void;
        close(): void;
    }

    interface PageObject {
        context: Context;
        data: { entity: Entity };
        ui: Ui;
        getAttribute(): Attribute[];
        getAttribute(name: string): Attribute;
        getAttribute(index: number): Attribute;
        getControl(): Control[];
        getControl(name: string): Control;
        getControl(index: number): Control;
    }

    var Page: PageObject;
}
