/*
 * Edits one egg grader record in a dialog window that binds to itself. On load it reads the
 * grader, or starts a blank one when the id is Guid.Empty, and copies its fields into observable
 * properties. It also builds one mapping row per egg production system, prefilled with any stored
 * string id. Save adds or updates the grader depending on whether an id exists, then reconciles
 * the mapping rows with the stored mappings and closes with a true dialog result. On failure it
 * shows an error and leaves the window open. The browse commands fill the import and export
 * folders from a folder picker.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using Shared.Client.Interfaces;
using Shared.Client.Wpf.Models;
using Shared.Data.Entities;
using Shared.DI.Infrastructure;
using Shared.Interfaces;
using System.IO;
using System.Text;
using System.Windows;

namespace Shared.Client.Wpf.Windows;

[ObservableObject]
public partial class EggGraderDetailWindow : Window
{
    private readonly IEggGraderService _eggGraderService;
    private readonly IEggProductionSystemService _eggProductionSystemService;
    private readonly IEggGraderProductionSystemMappingService _eggGraderProductionSystemMappingService;
    private readonly IMessageDialogManager _messageDialogManager;
    private readonly IProductService _productService;
    /// <summary>
    /// Not readonly because after an add it takes the new grader's id, which the mapping save then
    /// uses.
    /// </summary>
    private Guid _eggGraderId;

    /// <summary>
    /// Rows are edited in place and read back by SaveEggGraderProductionSystemMappings on save.
    /// </summary>
    [ObservableProperty] private List<EggGraderProductionSystemMappingModel> eggGraderProductionSystemMappings = [];
    [ObservableProperty] private List<EggGraderProductMappingModel> eggGraderProductMappings = [];

    [ObservableProperty] private string itemName = string.Empty;
    [ObservableProperty] private ulong machineNumber;
    [ObservableProperty] private string importPath = string.Empty;
    [ObservableProperty] private string exportPath = string.Empty;

    [ObservableProperty] private Guid? eggGraderTypeId;
    [ObservableProperty] private Guid? locationId;

    /// <summary>
    /// Guid.Empty means a new grader; any other id must exist, or loading throws.
    /// </summary>
    public EggGraderDetailWindow(Guid eggGraderId)
    {
        InitializeComponent();

        _eggGraderId = eggGraderId;

        _eggGraderService = ServiceLocator.GetRequiredService<IEggGraderService>();
        _eggProductionSystemService = ServiceLocator.GetRequiredService<IEggProductionSystemService>();
        _eggGraderProductionSystemMappingService = ServiceLocator.GetRequiredService<IEggGraderProductionSystemMappingService>();
        _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
        _productService = ServiceLocator.GetRequiredService<IProductService>();

        // The handler is an async void lambda, so an exception from InitializeAsync, such as the
        // not-found one, surfaces on the dispatcher rather than to the constructor's caller.
        Loaded += async (sender, args) =>
        {
            await InitializeAsync();
        };
    }

    private async Task InitializeAsync()
    {
        // Bindings resolve against the observable properties generated from this window's fields.
        DataContext = this;

        // The ?? applies only to the lookup branch. A blank id yields a placeholder with Id set to
        // Guid.Empty, and a lookup that returns null throws.
        var eggGrader = _eggGraderId == Guid.Empty ? new EggGrader { Id = _eggGraderId } : await _eggGraderService.FindByIdAsync(_eggGraderId)
            ?? throw new Exception("Classificadora não encontrada");

        ItemName = eggGrader.Name;
        MachineNumber = eggGrader.MachineNumber;
        ImportPath = eggGrader.ImportPath;
        ExportPath = eggGrader.ExportPath;
        EggGraderTypeId = eggGrader.EggGraderTypeId;
        LocationId = eggGrader.LocationId;

        var eggProductionSystems = await _eggProductionSystemService.GetAllAsync();
        // For a new grader this queries with Guid.Empty.
        var currentEggGraderProductionSystemMappings = await _eggGraderProductionSystemMappingService.GetByEggGraderIdAsync(eggGrader.Id!.Value);

        // Systems with no stored mapping get an empty string. Example: with systems A and B and a
        // stored mapping B="X", the rows are A="" and B="X".
        EggGraderProductionSystemMappings = [.. eggProductionSystems.Select(eps => new EggGraderProductionSystemMappingModel
        {
            EggProductionSystemId = eps.Id!.Value,
            EggProductionSystemName = eps.Name,
            EggGraderStringId = currentEggGraderProductionSystemMappings.FirstOrDefault(egpsm => egpsm.EggProductionSystemId == eps.Id)?.EggGraderStringId ?? string.Empty
        })];

        await _productService.GetAllAsync();
    }

    [RelayCommand]
    private void IconClick(EggGraderProductMappingModel? eggGraderProductMappingModel)
    {

    }

    [RelayCommand]
    private void ClearClick(EggGraderProductMappingModel? eggGraderProductMappingModel)
    {

    }

    [RelayCommand]
    private async Task Save()
    {
        // A null Id selects the add branch below.
        var eggGrader = new EggGrader
        {
            Id = _eggGraderId == Guid.Empty ? null : _eggGraderId,
            Name = ItemName,
            MachineNumber = MachineNumber,
            ImportPath = ImportPath,
            ExportPath = ExportPath,
            EggGraderTypeId = EggGraderTypeId,
            LocationId = LocationId
        };

        if (eggGrader.Id == null)
        {
            try
            {
                eggGrader = await _eggGraderService.AddAsync(eggGrader);
                // This must be set before the mappings are saved, because they are keyed on
                // _eggGraderId. A later Save in the same window then takes the update branch.
                _eggGraderId = eggGrader.Id.Value;
                await SaveEggGraderProductionSystemMappings();

                _messageDialogManager.Show("Registo Criado!", "Successo");
            }
            catch (Exception ex)
            {
                // Walks the InnerException chain so that each nested message appears on its own
                // line. The update branch shows only the outer message.
                StringBuilder messageBuilder = new StringBuilder();
                var currentEx = ex;
                while (currentEx is not null)
                {
                    messageBuilder.AppendLine(currentEx.Message);
                    currentEx = currentEx.InnerException;
                }

                _messageDialogManager.Show("Erro: " + messageBuilder, "Erro", Enums.MessageDialogButton.OK, Enums.MessageDialogIcon.Error);
                // Returning here leaves DialogResult unset, so the window stays open for
                // correction.
                return;
            }
        }
        else
        {
            try
            {
                await _eggGraderService.UpdateAsync(eggGrader);
                await SaveEggGraderProductionSystemMappings();
                _messageDialogManager.Show("Registo Atualizado!", "Successo");
            }
            catch (Exception ex)
            {
                _messageDialogManager.Show("Erro: " + ex.Message, "Erro", Enums.MessageDialogButton.OK, Enums.MessageDialogIcon.Error);
                return;
            }
        }

        // For a window opened with ShowDialog, setting DialogResult closes it and returns true.
        DialogResult = true;
    }

    /// <summary>
    /// Adds a mapping only when none is stored and the row's string id is non-empty. Updates a
    /// stored mapping when its id differs, even to an empty string, and never removes one. Example:
    /// stored B="X" with row B="Y" gives an update, while row A="" with nothing stored is skipped.
    /// </summary>
    private async Task SaveEggGraderProductionSystemMappings()
    {
        // Read after the grader save so the query uses the id that was just assigned.
        var currentEggGraderProductionSystemMappings = await _eggGraderProductionSystemMappingService.GetByEggGraderIdAsync(_eggGraderId);

        foreach (var eggGraderProductionSystemMapping in EggGraderProductionSystemMappings)
        {
            var current = currentEggGraderProductionSystemMappings.FirstOrDefault(egpsm => egpsm.EggProductionSystemId == eggGraderProductionSystemMapping.EggProductionSystemId);

            if (current is null && !string.IsNullOrEmpty(eggGraderProductionSystemMapping.EggGraderStringId))
            {
                await _eggGraderProductionSystemMappingService.AddAsync(new EggGraderProductionSystemMapping
                {
                    EggGraderId = _eggGraderId,
                    EggProductionSystemId = eggGraderProductionSystemMapping.EggProductionSystemId,
                    EggGraderStringId = eggGraderProductionSystemMapping.EggGraderStringId
                });
            }
            else if (current is not null && current.EggGraderStringId != eggGraderProductionSystemMapping.EggGraderStringId)
            {
                current.EggGraderStringId = eggGraderProductionSystemMapping.EggGraderStringId;
                await _eggGraderProductionSystemMappingService.UpdateAsync(current);
            }
        }
    }

    [RelayCommand]
    private void Cancel()
    {
        DialogResult = false;
    }

    [RelayCommand]
    private void BrowseExport()
    {
        var folderPath = Browse(ExportPath);

        // Null means the picker was cancelled, so the current path is kept.
        if (folderPath == null)
        {
            return;
        }

        ExportPath = folderPath;
    }

    [RelayCommand]
    private void BrowseImport()
    {
        var folderPath = Browse(ImportPath);

        if (folderPath == null)
        {
            return;
        }

        ImportPath = folderPath;
    }

    private string? Browse(string path)
    {
        // Starts in the MyComputer special folder unless the given path names an existing
        // directory.
        var initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);

        if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(path))
        {
            initialDirectory = path;
        }

        OpenFolderDialog openFolderDialog = new()
        {
            Title = "Selecione a pasta",
            InitialDirectory = initialDirectory
        };

        // ShowDialog returns bool?, and only true counts as a selection; false and null both yield
        // null.
        return openFolderDialog.ShowDialog() == true ? openFolderDialog.FolderName : null;
    }
}
