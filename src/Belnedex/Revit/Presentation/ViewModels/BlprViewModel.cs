/*
 * Drives the dialog that imports a .blpr file: it holds the chosen path, exposes commands to pick
 * a file, import and close, and reaches the view only through raised requests for a file dialog, a
 * message and closing. Import runs one fixed order: it points the query container at the file,
 * then builds and saves the family files it lists. It then loads the saved families and records
 * their Revit ids, creates the detected family symbols and records theirs, places equipment space
 * by space, and reports how many instances were placed. The query container is shared across these
 * steps: it is given the file first and receives each id mapping as it is made.
 */
using Belnedex.Revit.Presentation.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.Family;
using Belnedex.Revit.Domain.Services.FamilyInstance;
using Belnedex.Revit.Domain.Services.Queries;
using Belnedex.Revit.Domain.Repositories;
using Belnedex.Revit.Domain.UseCases;
using Belnedex.Revit.Domain.Services.FamilySymbol;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.Services.Parameter;
using System.Text;

namespace Belnedex.Revit.Presentation.ViewModels
{
    public class BlprViewModel : ViewModelBase
    {
        private string _selectedBlprFilePath = string.Empty;

        private QueryContainerBase  _queryContainer;
        private FamilyFileFactory _familyFileFactory;
        private ISaveProcessedFamilyUseCase _saveProcessedFamily;
        private ILoadProcessedFamilyUseCase _loadProcessedFamily;
        private IFamilyFinder _familyFinder;
        private IFamilySymbolFinder _familySymbolFinder;
        private IDetectNewFamilySymbolUseCase _detectNewFamilySymbolUseCase;
        private ISpaceFinder _spaceFinder;
        private IHostOffsetCalculator _hostOffsetCalculator;
        private IPlotEquipmentUseCase _plotEquipment;

        public BlprViewModel(QueryContainerBase queryContainer, FamilyFileFactory familyFileFactory, 
            ISaveProcessedFamilyUseCase saveProcessedFamily, 
            ILoadProcessedFamilyUseCase loadProcessedFamily,
            IFamilyFinder familyFinder,
            IFamilySymbolFinder familySymbolFinder,
            IDetectNewFamilySymbolUseCase detectNewFamilySymbolUseCase,
            ISpaceFinder spaceFinder,
            IHostOffsetCalculator hostOffsetCalculator,
            IPlotEquipmentUseCase plotEquipment,
            IOptionEntityRepository optionRepository)
        {
            _queryContainer = queryContainer;
            _familyFileFactory = familyFileFactory;
            _saveProcessedFamily = saveProcessedFamily;
            _loadProcessedFamily = loadProcessedFamily;
            _familyFinder = familyFinder;
            _familySymbolFinder = familySymbolFinder;
            _detectNewFamilySymbolUseCase = detectNewFamilySymbolUseCase;
            _spaceFinder = spaceFinder;
            _hostOffsetCalculator = hostOffsetCalculator;
            _plotEquipment = plotEquipment;

            // Options are read once here and only the directory path is kept;
            // RugFamilyDirectoryPath is get-only, so later changes to the stored options do not
            // reach this instance.
            var options = optionRepository.Find();
            RugFamilyDirectoryPath = options.RugFamilyDirectoryPath;

            // The file dialog and close commands are always enabled; import is enabled only while
            // CanImport returns true.
            ShowFileDialogCommand = new DelegateCommand(() => true, ShowFileDialog);
            BlprImportCommand = new DelegateCommand(CanImport, Import);
            CloseCommand = new DelegateCommand(() => true, () => { RaiseRequestClose(); });
        }

        public string SelectedBlprFilePath
        {
            get => _selectedBlprFilePath;
            set
            {
                SetProperty(ref _selectedBlprFilePath, value);
                // Asks WPF to re-query command availability so CanImport is re-evaluated as soon
                // as the path changes, for example right after a pick in the file dialog.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        #region Binding Property

        public string RugFamilyDirectoryPath { get; }

        #endregion

        #region CommandProperty

        public ICommand ShowFileDialogCommand { get; }

        public ICommand BlprImportCommand { get; }

        public ICommand CloseCommand { get; }

        #endregion
        private void ShowFileDialog()
        {
            // The current path is handed to the view as the starting point; the view opens in that
            // path's folder and returns the same path if the dialog is cancelled, so cancelling
            // keeps the previous selection.
            string initDir = SelectedBlprFilePath ?? string.Empty;
            SelectedBlprFilePath = RaiseShowOpenFileDialog(initDir);
        }
        private bool CanImport()
        {
            // Only checks that a path is set; whether the file exists is not tested here.
            return !string.IsNullOrEmpty(SelectedBlprFilePath);
        }

        private void Import()
        {
            // The container must be pointed at the chosen file before any of its queries below are
            // used.
            _queryContainer.SetFilePath(new FileInfo(SelectedBlprFilePath));
            var familyFiles = _queryContainer.FamilyFileQuery.GetAllFamilyFiles();
            List<FamilyFileInfo> savedFamilyFiles = new List<FamilyFileInfo>();

            try
            {
                foreach (var file in familyFiles)
                {
                    // Create may return null for a file, and those files are skipped and not
                    // saved. If Create or a save throws, the exception leaves Import before
                    // anything is loaded into Revit.
                    var processedFamily = _familyFileFactory.Create(file);
                    if (processedFamily is not null) savedFamilyFiles.Add(_saveProcessedFamily.Execute(processedFamily));
                }
            }
            catch (Exception)
            {
                throw;
            }

            try
            {
                foreach (var fileInfo in savedFamilyFiles)
                {
                    // Loading starts only after every family file has been saved; each loaded
                    // family's name is mapped to the Revit id it received.
                    var revitFamily = _loadProcessedFamily.Execute(fileInfo);
                    _queryContainer.AddMapping(revitFamily.Name, revitFamily.RevitId);
                }

                // DetectFamilySymbol作成
                var detectFamilySymbols = _queryContainer.DetectSymbolQuery.GetAllDetectSymbols();
                foreach (var detectFamilySymbol in detectFamilySymbols)
                {
                    // Symbol detection runs only after all saved families are loaded. Each new
                    // symbol is created with an empty parameter list, and the entry's SpecUid is
                    // then mapped to the new symbol's Revit id.
                    var revitFamily = _familyFinder.FindById(detectFamilySymbol.FamilyId);
                    var revitFamilySymbol = _detectNewFamilySymbolUseCase.Execute(revitFamily, detectFamilySymbol.SymbolSelector, new List<DParameter>());
                    _queryContainer.AddMapping(detectFamilySymbol.SpecUid, revitFamilySymbol.RevitId);
                }

                // ファミリ配置
                var instances = new List<FamilyInstanceEntity>();
                foreach (var space in _spaceFinder.FindAll())
                {
                    // A new factory is built for every space, each reading plot data from the
                    // container's PlotInstancesQuery.
                    var factory = new SymbolPlotGroupFactory(_familySymbolFinder, _queryContainer.PlotInstancesQuery, _hostOffsetCalculator, null);
                    var plotGroups = factory.CreateBySpace(space);
                    // Instances from all spaces accumulate in one list; spaces yielding 3 and 4
                    // instances give a count of 7 in the message below.
                    instances.AddRange(_plotEquipment.Execute(plotGroups));
                }

                //ログ作成
                var logStr = new StringBuilder();
                logStr.AppendLine($"{instances.Count}のファミリをプロットしました。");
                RaiseShowMessage(logStr.ToString());
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
