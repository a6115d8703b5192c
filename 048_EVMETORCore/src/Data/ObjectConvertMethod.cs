namespace EVMETOR.Core.Data
{

    /// <summary>Specifies the method for converting DataReaders and DataRows to objects.</summary>
    public enum ObjectConvertMethod {
        /// <summary>When converting a DataReader or DataRow, IL code will be emitted to perform the conversion. This is the default method.</summary>
		Emit,

        /// <summary>When converting a DataReader or DataRow, Linq.Expressions will be used to perform the conversion.</summary>
		Linq
	}

}
