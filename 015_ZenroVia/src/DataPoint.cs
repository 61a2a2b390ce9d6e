namespace ZenroVia {
  /// <summary>
  /// A data point describing an X-Y coordinate pair, which can also
  /// store an estimated Y value.
  /// </summary>
  public struct DataPoint {

    #region Constructors

    /// <summary>
    /// Instantiates a new instance of <see cref="DataPoint"/>.
    /// </summary>
    /// <param name="X">
    /// The X value of the data point.
    /// </param>
    /// <param name="Y">
    /// The Y value of the data point.
    /// </param>
    public DataPoint(double X, double Y) {
      m_X = X;
      m_Y = Y;
      // A new point is not estimated. Only setting EstimatedY raises the flag.
      m_bIsEstimated = false;
      m_EstimatedY = 0.0;
    }

    #endregion // Constructors

    #region Properties

    /// <summary>
    /// Gets or sets the X-value of the data point.
    /// </summary>
    public double X 
	{
		get {return m_X;}
		set {m_X = value;}
	}

    /// <summary>
    /// Gets or sets the Y-value of the data point.
    /// </summary>
    public double Y 
	{
		get {return m_Y;}
		set {m_Y = value;}
	}

    /// <summary>
    /// Gets or sets the estimated Y-value of the data point.
    /// </summary>
    public double EstimatedY {
		get {
			return m_EstimatedY;
		}
		// Any assignment, including 0, marks the point as estimated. Because this is a struct,
		// setting it on a copy leaves the original unchanged.
		set {
			m_EstimatedY = value;
			m_bIsEstimated = true;
		}
	}
	
    /// <summary>
    /// Returns true if the EstimatedY property has been set.
    /// </summary>
    public bool IsEstimated {
		get {
             return m_bIsEstimated;
        }
	}

    #endregion // Properties

    #region Overrides

    /// <summary>
    /// Returns the value of the data point (X,Y) in comma-separated format.
    /// </summary>
    public override string ToString() {
      // Only X and Y are written. The estimated value is left out of the text.
      return string.Format("{0}, {1}", this.m_X, this.m_Y);
    }

    #endregion // Overrides
    
    //----------------- Data
    private double m_X, 
                   m_Y,
                   m_EstimatedY;
    private bool m_bIsEstimated;

  } // end struct DataPoint
}
