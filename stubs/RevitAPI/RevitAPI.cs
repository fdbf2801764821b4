// Stands in for Revit's RevitAPI.dll, which only runs inside Revit: a plain in-memory document with the
// members this add-in calls. Like Revit, it refuses changes made outside a started Transaction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public record ElementId(long Value);

    public record XYZ(double X, double Y, double Z);

    public record UV(double U, double V);

    public class ElementSet
    {
    }

    public enum BuiltInParameter
    {
        INSTANCE_ELEVATION_PARAM
    }

    public class Document
    {
        private readonly List<Element> _elements = new List<Element>();
        private bool _inTransaction;

        public Document()
        {
            Create = new Creation.Document();
        }

        public Creation.Document Create { get; }

        internal IEnumerable<Element> Elements => _elements;

        public Element GetElement(ElementId id) => _elements.FirstOrDefault(element => element.Id == id);

        /// <summary>Revit names the loaded family after its file and gives it one type of that name.</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            // The stub never opens the file and always returns true, adding a second family even
            // when that name is already loaded. Revit reads the file and returns false for a
            // family that is already loaded.
            string name = Path.GetFileNameWithoutExtension(filename);
            family = new Family(this, name);
            new FamilySymbol(family, name);
            return true;
        }

        internal ElementId Add(Element element)
        {
            EnsureModifiable();
            _elements.Add(element);
            return new ElementId(_elements.Count);
        }

        internal void EnsureModifiable()
        {
            if (!_inTransaction) throw new InvalidOperationException("The document can only be modified inside a started transaction.");
        }

        internal void SetTransaction(bool open) => _inTransaction = open;
    }

    public class Transaction : IDisposable
    {
        private readonly Document _document;

        public Transaction(Document document, string name)
        {
            _document = document;
        }

        public void Start() => _document.SetTransaction(true);

        public void Commit() => _document.SetTransaction(false);

        /// <summary>
        /// The stub only clears the flag, so changes made without a Commit remain. Revit rolls back
        /// a transaction that is disposed while still started.
        /// </summary>
        public void Dispose() => _document.SetTransaction(false);
    }

    public class Element
    {
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        protected Element(Document document, string name)
        {
            Document = document;
            Name = name;
            Id = document.Add(this);
        }

        public Document Document { get; }

        public ElementId Id { get; }

        public string Name { get; }

        /// <summary>
        /// The stub holds only parameters added through AddParameter, so a family type gives null
        /// for every name. Revit returns the type's parameter of that name.
        /// </summary>
        public Parameter LookupParameter(string name) => _parameters.GetValueOrDefault(name);

        public Parameter get_Parameter(BuiltInParameter parameterId) => LookupParameter(parameterId.ToString());

        protected void AddParameter(BuiltInParameter parameterId) => _parameters[parameterId.ToString()] = new Parameter(Document);
    }

    public class Parameter
    {
        private readonly Document _document;
        private double _value;

        internal Parameter(Document document)
        {
            _document = document;
        }

        public bool Set(double value)
        {
            _document.EnsureModifiable();
            _value = value;
            return true;
        }

        public double AsDouble() => _value;
    }

    public abstract class ElementType : Element
    {
        protected ElementType(Document document, string name) : base(document, name)
        {
        }

        public abstract ElementType Duplicate(string name);
    }

    public class Family : Element
    {
        internal Family(Document document, string name) : base(document, name)
        {
        }

        public ISet<ElementId> GetFamilySymbolIds() =>
            Document.Elements.OfType<FamilySymbol>().Where(symbol => symbol.Family == this).Select(symbol => symbol.Id).ToHashSet();
    }

    public class FamilySymbol : ElementType
    {
        internal FamilySymbol(Family family, string name) : base(family.Document, name)
        {
            Family = family;
        }

        public Family Family { get; }

        public bool IsActive { get; private set; }

        public void Activate()
        {
            Document.EnsureModifiable();
            IsActive = true;
        }

        /// <summary>
        /// The stub accepts a name the family already uses; Revit throws for a duplicate type name.
        /// </summary>
        public override ElementType Duplicate(string name) => new FamilySymbol(Family, name);
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(FamilySymbol symbol) : base(symbol.Document, symbol.Name)
        {
            Symbol = symbol;
            AddParameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM);
        }

        public FamilySymbol Symbol { get; }
    }

    public class Level : Element
    {
        private Level(Document document, double elevation) : base(document, elevation.ToString())
        {
            Elevation = elevation;
        }

        public double Elevation { get; }

        public static Level Create(Document document, double elevation) => new Level(document, elevation);
    }

    public class SpatialElement : Element
    {
        protected SpatialElement(Level level, string number) : base(level.Document, number)
        {
            Level = level;
            Number = number;
        }

        public string Number { get; set; }

        public Level Level { get; }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document)
        {
            _elements = document.Elements.ToList();
        }

        public FilteredElementCollector OfClass(Type type)
        {
            _elements = _elements.Where(type.IsInstanceOfType);
            return this;
        }

        /// <summary>
        /// The stub enumerates with no filter applied; Revit throws in that case.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement
    {
        internal Space(Level level, string number) : base(level, number)
        {
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    public class Document
    {
        /// <summary>Like Revit, refuses a type that is not active.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            if (!symbol.IsActive) throw new InvalidOperationException("The family type is not active.");
            // The stub keeps neither the point nor the level; Revit places the instance at that
            // point on the level.
            return new FamilyInstance(symbol);
        }

        /// <summary>Numbers the new space after the spaces already in the document, from 1.</summary>
        public Space NewSpace(Level level, UV point) =>
            new Space(level, (new FilteredElementCollector(level.Document).OfClass(typeof(Space)).Count() + 1).ToString());
    }
}
