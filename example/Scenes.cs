/*
 * Builds the app's scenes in code instead of loading them. Register loads the two databases from
 * Resources, creates the shared scriptable objects and gives EngineHost one builder per scene
 * index; each builder then creates GameObjects, adds components and assigns their fields and
 * listeners directly. Scene 0 holds only a TabletDetector that chooses between indices 1 and 2.
 * Both of those run BuildMain, differing only in the tablet flag, which picks the Desktop handler
 * variants and adds dragging, the palette, sleep and NFC handling. Register must run before any
 * builder, since every builder reads the static fields it fills.
 */
using System;
using FM;
using I2.Loc;
using MagneticScrollView;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes that Unity would load, built in code from the classes of src/: 0 the launcher, 1 the
/// phone, 2 the tablet. The assets are loaded once and outlive scene loads.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Shared by every scene: set only in Register and read by each BuildMain call, so all scene
    /// builds hand the same instances to their components.
    /// </summary>
    public static ExpensesDBScriptable ExpensesDB;
    public static DreamsDB DreamsDB;
    public static ScriptableExpensesHandler ExpensesHandler;
    public static ScriptableDataSettings Settings;
    public static ScriptableDreamSelected DreamSelected;
    /// <summary>
    /// The one object that every tablet DragDrop.DragID and DropReceive.DropID points at.
    /// </summary>
    public static ScriptableInt DragID;

    /// <summary>
    /// The scene lambdas read the static fields when they run, not when they are registered, so the
    /// fields only need to be set before a scene is built; calling Register again would replace the
    /// shared objects for later scenes.
    /// </summary>
    public static void Register()
    {
        // Resources.Load returns null when no asset has that name, and that null then goes to
        // every component that BuildMain hands the database to.
        ExpensesDB = Resources.Load<ExpensesDBScriptable>("ExpensesDB");
        DreamsDB = Resources.Load<DreamsDB>("DreamsDB");
        // Created in memory rather than loaded, so these start with their class defaults each time
        // the app starts.
        ExpensesHandler = ScriptableObject.CreateInstance<ScriptableExpensesHandler>();
        Settings = ScriptableObject.CreateInstance<ScriptableDataSettings>();
        DreamSelected = ScriptableObject.CreateInstance<ScriptableDreamSelected>();
        DragID = ScriptableObject.CreateInstance<ScriptableInt>();
        // Set only here and never reset by a scene build, so a value left by one scene carries
        // into the next.
        DragID.Value = -1;
        EngineHost.RegisterScene(0, BuildLauncher);
        // Each lambda captures its own flag: index 1 builds the phone layout and index 2 the
        // tablet layout, matching the indices BuildLauncher gives the detector.
        EngineHost.RegisterScene(1, () => BuildMain(false));
        EngineHost.RegisterScene(2, () => BuildMain(true));
    }

    /// <summary>
    /// Scene 0 holds nothing but the detector; its two indices must agree with Register, where 1 is
    /// the phone build and 2 the tablet build.
    /// </summary>
    private static void BuildLauncher()
    {
        TabletDetector detector = new GameObject("Launcher").AddComponent<TabletDetector>();
        detector.MobileSceneIndex = 1;
        detector.TabletSceneIndex = 2;
        // The screen size in inches that TabletDetector compares against to choose between the two
        // indices.
        detector.MinimumTabletScreenSizeInches = 7;
    }

    /// <summary>
    /// Passing false to SetParent keeps the new object's local position, rotation and scale instead
    /// of adjusting them to keep its world placement. A null parent leaves the object at the scene
    /// root, as for Prefabs, GUIController, Calculator and Canvas.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// The button sits on its own new child object. It is returned so callers can add more
    /// listeners or keep its GameObject, as the phone dream panel and the confirm-dream button do.
    /// </summary>
    private static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A popup or panel that closes: its "CloseAnimation" sends DisableGameObject.
    /// </summary>
    private static GameObject MakeClosable(string name, GameObject parent, bool active)
    {
        GameObject go = Make(name, parent, typeof(GUIControllerLinker));
        // The Animator's Events map means that playing "CloseAnimation" gets this object a
        // DisableGameObject message at the end of that frame.
        go.AddComponent<Animator>().Events["CloseAnimation"] = new[] { "DisableGameObject" };
        // Only DreamPanel and DreamSelection start active; InputDialog, DetailedDreams and the
        // popups start hidden.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A localized text whose parameter starts at value.
    /// </summary>
    private static Text MakeText(string name, GameObject parent, string term, string parameter, string value)
    {
        // Text and the parameter manager are added together, and Localize is added last so it
        // finds both on the object.
        GameObject go = Make(name, parent, typeof(Text), typeof(LocalizationParamsManager));
        // The value is stored before Localize exists, so its first localization already fills
        // {[parameter]}; passing false skips a localize call that would find no Localize yet. For
        // example, ResultText's MONTHS parameter starts at "0".
        go.GetComponent<LocalizationParamsManager>().SetParameterValue(parameter, value, false);
        go.AddComponent<Localize>().Term = term;
        return go.GetComponent<Text>();
    }

    /// <summary>
    /// Builds an input field with a slider as its child, named from the field: "SalaryField" gets
    /// "SalarySlider". InputFieldWithSlider keeps the two in step, with maxValue as its MaxValue,
    /// such as 100000 for the dream price and 10000 for salary and savings.
    /// </summary>
    private static InputField MakeField(string name, GameObject parent, int maxValue, UnityAction<string> setValue)
    {
        InputField field = Make(name, parent).AddComponent<InputField>();
        InputFieldWithSlider withSlider = field.gameObject.AddComponent<InputFieldWithSlider>();
        withSlider.myField = field;
        withSlider.MaxValue = maxValue;
        withSlider.MySlider = Make(name.Replace("Field", "Slider"), field.gameObject).AddComponent<Slider>();
        // The slider reports to SliderValueUpdate, while the field's changes reach
        // InputFieldValueUpdate below, so each side updates the other through the same component.
        withSlider.MySlider.onValueChanged.AddListener(withSlider.SliderValueUpdate);
        // The value is stored first, so a text that the field then limits is stored again after it.
        field.onValueChanged.AddListener(setValue);
        field.onValueChanged.AddListener(withSlider.InputFieldValueUpdate);
        return field;
    }

    /// <summary>
    /// An expense icon with its name, price and price balloon; the list icon and the add button have
    /// a Button, the palette icon is only dragged.
    /// </summary>
    private static ExpenseIconHandler MakeIcon(string name, GameObject parent, bool withButton)
    {
        // Each icon gets its own name text and a price balloon with the price text inside it; the
        // database is the shared ExpensesDB from Register.
        GameObject go = Make(name, parent, typeof(Image), typeof(CanvasGroup));
        ExpenseIconHandler icon = go.AddComponent<ExpenseIconHandler>();
        icon.ExpensesDB = ExpensesDB;
        icon.MyRenderer = go.GetComponent<Image>();
        icon.NameText = Make("NameText", go).AddComponent<Text>();
        icon.PriceBaloon = Make("PriceBaloon", go).AddComponent<Image>();
        icon.PriceText = Make("PriceText", icon.PriceBaloon.gameObject).AddComponent<Text>();
        icon.WhimsColor = new Color(1, 0.6f, 0.2f);
        icon.NeedsColor = new Color(0.2f, 0.6f, 1);
        // The palette icon passes false: on the tablet it is only dragged, so pressing it calls
        // nothing.
        if (withButton)
            go.AddComponent<Button>().onClick.AddListener(icon.OnPressed);
        return icon;
    }

    /// <summary>
    /// Builds the whole main scene for one layout. On the tablet it uses the Desktop variants of
    /// the dream panel, page handlers, dream rows and input dialog, and adds the drag-and-drop,
    /// palette, sleep and NFC parts. The phone gets step panels and a carousel dialog instead.
    /// </summary>
    private static void BuildMain(bool tablet)
    {
        // Templates are parented under this inactive root, so they stay inactive in the hierarchy
        // and show nothing; they reach handlers only through prefab fields.
        GameObject prefabs = Make("Prefabs", null);
        prefabs.SetActive(false);

        // QuitScript shares the controller's object, and on the tablet so do SleepDetector and
        // NFCHandler.
        GameObject controllerObject = Make("GUIController", null, typeof(QuitScript));
        controllerObject.tag = "GUIController";
        GUIMainController controller = controllerObject.AddComponent<GUIMainController>();
        controller.ExpenseDB = ExpensesDB;
        controller.Settings = Settings;
        controller.MyExpensesHandler = ExpensesHandler;

        GameObject calculatorObject = Make("Calculator", null);
        calculatorObject.tag = "Calculator";
        calculatorObject.AddComponent<Calculator>().GUIController = controller;

        GameObject canvas = Make("Canvas", null, typeof(Canvas), typeof(CanvasGroup));
        controller.MyMainCanvas = canvas.GetComponent<Canvas>();

        GameObject pages = Make("Pages", canvas);
        ((RectTransform)pages.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        MagneticScrollRect scroll = pages.AddComponent<MagneticScrollRect>();
        pages.AddComponent<ApplicationStarter>().ScrollRect = scroll;
        // Child order sets the scroll order: DreamPage is element 0 and ExpensesPage element 1.
        GameObject dreamPage = Make("DreamPage", pages);
        GameObject expensesPage = Make("ExpensesPage", pages);
        // The arrow sits on the canvas, outside the scrolled pages, and drives the same scroll
        // rect.
        GUIArrowHandler arrow = Make("Arrow", canvas).AddComponent<GUIArrowHandler>();
        arrow.MyScrollRect = scroll;
        arrow.gameObject.AddComponent<Button>().onClick.AddListener(arrow.OnPressed);

        // The dream panel: price, salary and saving, step by step on the phone.
        GameObject dreamPanel = MakeClosable("DreamPanel", dreamPage, true);
        Image background = dreamPanel.AddComponent<Image>();
        // One sprite per step, in the order dream then salary; a sprite here is only its name.
        Sprite[] backgrounds = { new Sprite { name = "background_dream" }, new Sprite { name = "background_salary" } };
        DreamImage dreamImage = Make("DreamImage", dreamPanel, typeof(Image)).AddComponent<DreamImage>();
        dreamImage.CurrentDream = DreamSelected;
        dreamImage.MyDreamsDB = DreamsDB;
        dreamImage.MyImage = dreamImage.GetComponent<Image>();
        Text dreamTotal = Make("DreamTotal", dreamPanel).AddComponent<Text>();
        dreamTotal.gameObject.AddComponent<DreamTotalText>().MyText = dreamTotal;
        // The tablet shows the three fields together. The phone splits them into steps, and ending
        // the edit of one field opens the next.
        if (tablet)
        {
            DreamPanelHandlerDesktop panel = dreamPanel.AddComponent<DreamPanelHandlerDesktop>();
            panel.ThisPanel = dreamPanel;
            panel.BackGround = background;
            panel.BackgroundImages = backgrounds;
            panel.DreamImageIcon = dreamImage.gameObject;
            MakeField("DreamPriceField", dreamPanel, 100000, panel.SetDreamPrice);
            MakeField("SalaryField", dreamPanel, 10000, panel.SetSalaryPrice);
            MakeField("SavingsField", dreamPanel, 10000, panel.SetSavingPrice);
        }
        else
        {
            DreamPanelHandler panel = dreamPanel.AddComponent<DreamPanelHandler>();
            panel.ThisPanel = dreamPanel;
            panel.NextPanel = expensesPage;
            panel.BackGround = background;
            panel.BackgroundImages = backgrounds;
            panel.DreamImageIcon = dreamImage.gameObject;
            panel.MikaDream = Make("MikaDream", dreamPanel);
            panel.MikaSalary = Make("MikaSalary", dreamPanel);
            // Ending the price edit moves to the salary step, and ending the salary edit moves to
            // the savings step; the lambdas drop the text because the step methods take none.
            MakeField("DreamPriceField", dreamPanel, 100000, panel.SetDreamPrice).onEndEdit.AddListener(text => panel.GoToSalaryStep());
            panel.SalaryPanel = Make("SalaryPanel", dreamPanel);
            MakeField("SalaryField", panel.SalaryPanel, 10000, panel.SetSalaryPrice).onEndEdit.AddListener(text => panel.GoToSavingsStep());
            panel.SavingsPanel = Make("SavingsPanel", dreamPanel);
            MakeField("SavingsField", panel.SavingsPanel, 10000, panel.SetSavingPrice);
            // ConfirmButton runs CloseAndOpenNextPanel, whose NextPanel is the expenses page.
            panel.ConfirmButton = MakeButton("ConfirmButton", dreamPanel, panel.CloseAndOpenNextPanel).gameObject;
            panel.ResetButton = MakeButton("ResetButton", dreamPanel, panel.Reset).gameObject;
            // Called only after every panel field above is set, since Reset is the same method the
            // ResetButton runs.
            panel.Reset();
        }

        // The expenses page: two lists, their totals and the result.
        ExpensesHandler expensesHandler = expensesPage.AddComponent<ExpensesHandler>();
        expensesHandler.DreamPanel = dreamPanel;
        MakeButton("EditDreamButton", expensesPage, expensesHandler.OpenDreamEditPanel);
        MakeButton("CalculateButton", expensesPage, controller.GenerateResult);
        // ResultText and SavingsText start with their MONTHS and SAVING parameters at "0".
        controller.ResultText = MakeText("ResultText", expensesPage, "UI_RESULT", "MONTHS", "0");
        controller.SavingsText = MakeText("SavingsText", expensesPage, "UI_SAVINGS", "SAVING", "0");

        // Made before the lists, since each list keeps a reference to it.
        GameObject inputDialog = MakeClosable("InputDialog", canvas, false);
        GameObject pagePrefab = Make("Page", prefabs, typeof(HorizontalLayoutGroup));
        ((RectTransform)pagePrefab.transform).sizeDelta = new Vector2(1000, 200);
        ExpensesPage page = pagePrefab.AddComponent<ExpensesPage>();
        page.MyLayout = pagePrefab.GetComponent<HorizontalLayoutGroup>();
        page.MyLayout.padding.left = 20;
        page.MyLayout.padding.right = 20;
        page.MyLayout.spacing = 20;
        page.MyTransform = (RectTransform)pagePrefab.transform;
        page.ElementWidth = 180;
        ExpenseIconHandler iconPrefab = MakeIcon("ExpenseIcon", prefabs, true);
        // The add button is built like an expense icon, with a Button, and is told apart only by
        // IsAddButton.
        ExpenseIconHandler addButtonPrefab = MakeIcon("AddButton", prefabs, true);
        addButtonPrefab.IsAddButton = true;
        // On the tablet an expense icon can be dragged and the add button accepts drops; both
        // point at the shared DragID.
        if (tablet)
        {
            iconPrefab.SendListInfo = true;
            iconPrefab.gameObject.AddComponent<DragDrop>().DragID = DragID;
            addButtonPrefab.SendListInfo = true;
            addButtonPrefab.gameObject.AddComponent<DropReceive>().DropID = DragID;
            addButtonPrefab.gameObject.AddComponent<ExpensesDropLink>();
        }
        ExpensesListHandler[] lists = new ExpensesListHandler[2];
        // Each kind is stored at lists[(int)kind], so the array's order follows the enum's values,
        // not the loop's; a value outside 0 and 1 would throw on the two-slot array. The dialog
        // receives this array, and its ConfirmWhim and ConfirmNeed buttons pass 0 and 1.
        foreach (GUIMainController.ExpenseEnum kind in new[] { GUIMainController.ExpenseEnum.WHIMS, GUIMainController.ExpenseEnum.NEEDS })
        {
            string name = kind == GUIMainController.ExpenseEnum.WHIMS ? "Whims" : "Needs";
            ExpensesListHandler list = Make(name, expensesPage).AddComponent<ExpensesListHandler>();
            list.ExpenseDB = ExpensesDB;
            list.MyListIndex = kind;
            list.InputDialog = inputDialog;
            list.IconPrefab = iconPrefab.gameObject;
            GameObject pagesObject = Make(name + "Pages", list.gameObject);
            // The field takes either handler, the Desktop one on the tablet; the lines after it
            // set the fields both share.
            list.PageHandler = tablet ? pagesObject.AddComponent<ExpensesPageHandlerDesktop>() : pagesObject.AddComponent<ExpensesPageHandler>();
            list.PageHandler.MyTransform = (RectTransform)pagesObject.transform;
            list.PageHandler.PagePrefab = pagePrefab;
            list.PageHandler.AddButtonPrefab = addButtonPrefab.gameObject;
            // Formats zero as currency with no decimals in Settings.Currency's format, for example
            // "$0" for a US culture, so each total starts at zero.
            Text total = MakeText(name + "Total", list.gameObject, "UI_TOTAL", "TOTAL", 0.ToString("C0", Settings.Currency));
            TotalTextHandler totalHandler = total.gameObject.AddComponent<TotalTextHandler>();
            totalHandler.MyExpenseHandler = list;
            totalHandler.TotalText = total;
            totalHandler.MyListIndex = kind;
            lists[(int)kind] = list;
        }
        if (tablet)
        {
            // Only the tablet has a palette. It accepts drops on the shared DragID, and
            // DragExpensesHandler gets an icon template with DragDrop but no Button.
            GameObject palette = Make("Palette", expensesPage);
            palette.AddComponent<DropReceive>().DropID = DragID;
            DragExpensesHandler dragHandler = palette.AddComponent<DragExpensesHandler>();
            dragHandler.MyDB = ExpensesDB;
            ExpenseIconHandler paletteIcon = MakeIcon("PaletteIcon", prefabs, false);
            paletteIcon.gameObject.AddComponent<DragDrop>().DragID = DragID;
            dragHandler.IconPrefab = paletteIcon.gameObject;
        }

        // The dream choice: one button per dream, then its detailed dreams in a carousel.
        GameObject selection = MakeClosable("DreamSelection", canvas, true);
        DreamSelectionHandler selectionHandler = selection.AddComponent<DreamSelectionHandler>();
        selectionHandler.IconParent = Make("DreamIcons", selection);
        if (tablet)
        {
            // On the tablet the icons are split into two rows with MaxRowElements 2, the first row
            // being the same object as IconParent.
            DreamDetailDisplayHandlerDesktop rows = selection.AddComponent<DreamDetailDisplayHandlerDesktop>();
            rows.FirstRow = selectionHandler.IconParent;
            rows.SecondRow = Make("DreamIconsSecondRow", selection);
            rows.MaxRowElements = 2;
        }
        selectionHandler.MyDreamsDB = DreamsDB;
        GameObject mainDream = Make("MainDream", prefabs, typeof(Button), typeof(Text), typeof(Image));
        DreamMainObject mainDreamObject = mainDream.AddComponent<DreamMainObject>();
        mainDreamObject.MyText = mainDream.GetComponent<Text>();
        mainDreamObject.MyImage = mainDream.GetComponent<Image>();
        mainDreamObject.MyDB = DreamsDB;
        selectionHandler.MainDreamPrefab = mainDream;
        selectionHandler.SelectedDream = DreamSelected;
        // DreamHandler receives the dream panel's GameObject, not its handler component.
        selectionHandler.DreamHandler = dreamPanel;

        GameObject detailed = MakeClosable("DetailedDreams", canvas, false);
        DreamDetailedHandler detailedHandler = detailed.AddComponent<DreamDetailedHandler>();
        CarouselView dreamCarousel = Make("DreamCarousel", detailed).AddComponent<CarouselView>();
        dreamCarousel.Content = Make("DreamCarouselContent", dreamCarousel.gameObject).transform;
        detailedHandler.MyCarouselContent = dreamCarousel.Content.gameObject;
        detailedHandler.MyCarouselView = dreamCarousel.gameObject;
        detailedHandler.MyDreamsDB = DreamsDB;
        GameObject detailedDream = Make("DetailedDream", prefabs, typeof(Text), typeof(Image));
        DreamDetailedObject detailedObject = detailedDream.AddComponent<DreamDetailedObject>();
        detailedObject.MyText = detailedDream.GetComponent<Text>();
        detailedObject.MyImage = detailedDream.GetComponent<Image>();
        detailedObject.MyDB = DreamsDB;
        detailedHandler.DetailedDreamPrefab = detailedDream;
        // UnityEvent calls listeners in the order they were added, so DreamConfirmed runs before
        // the detailed panel's ClosePanel.
        MakeButton("ConfirmDream", detailed, selectionHandler.DreamConfirmed).onClick.AddListener(detailedHandler.ClosePanel);
        MakeButton("BackButton", detailed, detailedHandler.ClosePanel);
        selectionHandler.DetailedDreamsPanel = detailed;

        // The expense dialog: a carousel of expenses on the phone, the dragged expense on the tablet.
        GameObject body = Make("DialogBody", inputDialog);
        // Declared as the base type so the wiring after the branch applies to both handlers; the
        // Desktop handler shows the expense image and the phone one a carousel.
        InputDialogHandler dialog;
        if (tablet)
        {
            InputDialogHandlerDesktop desktopDialog = body.AddComponent<InputDialogHandlerDesktop>();
            desktopDialog.MyImage = Make("ExpenseImage", body).AddComponent<Image>();
            desktopDialog.MyExpensesDB = ExpensesDB;
            dialog = desktopDialog;
        }
        else
        {
            dialog = body.AddComponent<InputDialogHandler>();
            dialog.MyCarouselView = Make("ExpenseCarousel", body).AddComponent<CarouselView>();
            // Each change of carousel selection calls CarouselElementChanged.
            dialog.MyCarouselView.OnSelectionChanged.AddListener(dialog.CarouselElementChanged);
            CarouselHandler carousel = Make("ExpenseCarouselContent", dialog.MyCarouselView.gameObject).AddComponent<CarouselHandler>();
            // The carousel's items are the children of this content object, where CarouselHandler
            // keeps the CarouselItem template.
            dialog.MyCarouselView.Content = carousel.transform;
            carousel.MyDB = ExpensesDB;
            GameObject item = Make("CarouselItem", prefabs, typeof(Image));
            CarouselItemHandler itemHandler = item.AddComponent<CarouselItemHandler>();
            itemHandler.MyExpensesDB = ExpensesDB;
            itemHandler.MyImage = item.GetComponent<Image>();
            carousel.CarouselItemPrefab = item;
        }
        dialog.ExpenseName = Make("ExpenseName", body).AddComponent<Text>();
        dialog.MyInputField = Make("PriceField", body).AddComponent<InputField>();
        // The lambdas drop the edited text, since OnInputFieldEdit and OnMonthsFieldEdit take
        // none.
        dialog.MyInputField.onEndEdit.AddListener(text => dialog.OnInputFieldEdit());
        dialog.MyMonthsInputField = Make("MonthsField", body).AddComponent<InputField>();
        dialog.MyMonthsInputField.onEndEdit.AddListener(text => dialog.OnMonthsFieldEdit());
        dialog.DeleteButton = MakeButton("DeleteButton", body, dialog.ConfirmDelete).gameObject;
        MakeButton("ConfirmWhim", body, () => dialog.ConfirmExpense(0));
        MakeButton("ConfirmNeed", body, () => dialog.ConfirmExpense(1));
        MakeButton("CancelButton", body, dialog.CloseWithoutEditing);
        // The array filled in the expenses loop, indexed by list kind.
        dialog.myListHandlers = lists;

        // The popups.
        GameObject finish = MakeClosable("FinishPopup", canvas, false);
        ResetPopup resetPopup = finish.AddComponent<ResetPopup>();
        MakeButton("RestartButton", finish, controller.ResetApp);
        MakeButton("CloseFinish", finish, resetPopup.ClosePanel);
        GameObject errorObject = MakeClosable("ErrorPopUp", canvas, false);
        ErrorPopUp error = errorObject.AddComponent<ErrorPopUp>();
        // The term is null here, so the text gets no translation until a term is set on the
        // Localize that MyLocalizer holds; MONTHS starts empty.
        error.MyText = MakeText("PopUpText", errorObject, null, "MONTHS", string.Empty);
        error.MyLocalizer = error.MyText.GetComponent<Localize>();
        error.LocalizationKeys = new[] { "POPUP_RESULT_MONTH", "POPUP_TOO_MUCH_EXPENSES", "POPUP_TOO_LOW_SALARY", "POPUP_ALL_EXPENSES_TAKEN" };
        error.FinishPopup = finish;
        MakeButton("ClosePopUp", errorObject, error.Close);
        controller.MyErrorPopUp = error;

        // Tablet only: SleepDetector gets an InactivityPopUp that starts hidden, and NFCHandler
        // gets the dream selection and the detailed dreams panel.
        if (tablet)
        {
            SleepDetector sleep = controllerObject.AddComponent<SleepDetector>();
            sleep.InactivityPopUp = Make("InactivityPopUp", canvas);
            sleep.InactivityPopUp.SetActive(false);
            NFCHandler nfc = controllerObject.AddComponent<NFCHandler>();
            nfc.MyDreamSelection = selectionHandler;
            nfc.DetailSelectionObject = detailed;
        }
    }
}
